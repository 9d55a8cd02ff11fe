/*
 * Creates the native bridge as a component on a new root-level GameObject marked
 * DontDestroyOnLoad, so it survives scene loads separately from ApiManager's children.
 */
using UnityEngine;

namespace WorkbenchApi.Core
{
	public class NativeBridgeFactory
	{
		#region Public Methods

		public static NativeBridge CreateBleNativeBridge(string pName)
		{
			return CreateNativeBridge(pName);
		}

		#endregion

		#region Private Methods

		internal static NativeBridge CreateNativeBridge(string pName)
		{
			GameObject gameObject = new GameObject(pName);
			GameObject.DontDestroyOnLoad(gameObject);
			NativeBridge nativeBridge = gameObject.AddComponent<NativeBridge>();

			return nativeBridge;
		}

		#endregion
	}
}
