/*
 * Calls a Java BLE plugin through Unity's Android JNI helpers; each method invokes one plugin
 * instance method by name and returns its result unchanged. The constructor passes the current
 * Unity activity to the plugin's static initialize method and keeps the instance returned by
 * getInstance. Every later call goes through that stored object, so the class only works in an
 * Android player that includes the plugin.
 */
using UnityEngine;

namespace WorkbenchApi.Core
{
	public class NativeBridge : MonoBehaviour
	{
		private const string _UNITY_PLAYER_NAME = "com.unity3d.player.UnityPlayer";
		private const string _BLE_FRAMEWORK_NAME = "generalplus.com.blespeechplugin.BleFramework";

		private AndroidJavaObject _bleFramework;

		public NativeBridge()
		{
			AndroidJavaClass ajcUnityPlayer = new AndroidJavaClass(_UNITY_PLAYER_NAME);

			// currentActivity is the static field UnityPlayer exposes for the running Android
			// activity; it is handed to initialize before getInstance is called.
			AndroidJavaObject ajoActivity = ajcUnityPlayer.GetStatic <AndroidJavaObject>("currentActivity");

			AndroidJavaClass ajcBleFramework = new AndroidJavaClass(_BLE_FRAMEWORK_NAME);

			ajcBleFramework.CallStatic("initialize", new object[] { ajoActivity } );

			_bleFramework = ajcBleFramework.CallStatic<AndroidJavaObject>("getInstance");
		}

		public void InitBleFramework()
		{
			_bleFramework.Call("_InitBLEFramework");
		}

		public void ScanForPeripherals()
		{
			_bleFramework.Call("_ScanForPeripherals");
		}

		public bool IsDeviceConnected()
		{
			bool bDeviceConnected = false;

            bDeviceConnected = _bleFramework.Call<bool>("isDeviceConnected");

			return bDeviceConnected;
		}

		public bool SearchDevicesDidFinish()
		{
			bool bSearchDevicesDidFinish = false;
			bSearchDevicesDidFinish = _bleFramework.Call<bool>("_SearchDevicesDidFinish");

			return bSearchDevicesDidFinish;
		}

		public string GetListOfDevices()
		{
			string sListOfDevices = string.Empty;
			sListOfDevices = _bleFramework.Call<string>("_GetListOfDevices");

			return sListOfDevices;
		}

		public bool ConnectPeripheralAtIndex(int pIndex)
		{
			bool bHasConnected = false;
			bHasConnected = _bleFramework.Call<bool>("_ConnectPeripheralAtIndex", pIndex);

			return bHasConnected;
		}

		public bool ConnectPeripheral(string pPeripheralId)
		{
			bool bHasConnected = false;
			bHasConnected = _bleFramework.Call<bool>("_ConnectPeripheral", pPeripheralId);
			return bHasConnected;
		}

		public void SendData(byte[] pData)
		{
			// The array is sent along with its length as a separate argument; a null array throws
			// here before anything reaches Java.
			_bleFramework.Call("_SendData", pData, pData.Length);
		}

		public void SetRequestLoopTimer(int pDuration)
		{
			_bleFramework.Call("_SetRequestLoopTimer", pDuration);
		}

		public void Disconnect()
		{
			_bleFramework.Call("_Disconnect");
		}

		public void EnableLocalSpeech()
		{
			_bleFramework.Call("_EnableLocalSpeech");
		}

		public void DisableLocalSpeech()
		{
			_bleFramework.Call("_DisableLocalSpeech");
		}

		public void PlaySpeech(byte pSpeechId)
		{
            _bleFramework.Call("_PlaySpeech", pSpeechId);
		}

		public void StopSpeech()
		{
			_bleFramework.Call("_StopSpeech");
		}

		public int GetBleState()
		{
			// The plugin's integer state is returned unconverted.
			int bleState = _bleFramework.Call<int>("_GetBleState");
			return bleState;
		}

		public void RequestPermission(int pPermissionInt)
		{
			_bleFramework.Call("_RequestPermission", pPermissionInt);
		}


		public void UpdateFirmware(byte[] pUpdateFile)
		{
			// Unlike _SendData, the firmware image is passed without a separate length argument.
			_bleFramework.Call("_UpdateFirmware", pUpdateFile);
		}

		public void GetFirmwareVersion()
		{
			_bleFramework.Call("_GetFirmwareVersion");
		}
	}
}
