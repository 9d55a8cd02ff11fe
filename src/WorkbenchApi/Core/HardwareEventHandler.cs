using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace WorkbenchApi.Core
{
	/// <summary>
	/// Receives the plugin's messages (sent by name to the GameObject "ApiHardwareEventHandler", one
	/// string each) and turns them into static events. A message is either the success text or an
	/// error text.
	/// </summary>
	public class HardwareEventHandler : MonoBehaviour
	{
		private const string _SUCCESS = "Success";

		private bool _isConnected;

		#region Events

		public static event Action BleDidInitialize;
		public static event Action<List<object>> BleDidCompletePeripheralScan;
		public static event Action<string> BleDidCompletePeripheralScanError;
		public static event Action OnBleDidConnectEvent;
		public static event Action<string> BleDidConnectError;
		public static event Action OnBleDidDisconnectEvent;
		public static event Action<string> BleDidDisconnectError;
		public static event Action<byte[]> OnBleDidReceiveDataEvent;
		public static event Action<string> OnFirmwareVersionEvent;
		public static event Action<string> OnUpdateProgressEvent;
		public static event Action<string> OnUpdateSuccessEvent;
		public static event Action<string> OnUpdateFailEvent;

		#endregion

		public bool isConnected { get { return _isConnected; } }

		#region MonoBehaviour methods

		protected virtual void Start()
		{
			Debug.Log("[HardwareEventHandler](Start)");
		}

		protected virtual void OnDestroy()
		{
			_isConnected = false;
		}

		#endregion

		#region Plugin messages

		/// <summary>
		/// Init errors are reported through BleDidConnectError, as there is no event of their own.
		/// </summary>
		public void OnBleDidInitialize(string pMessage)
		{
			if (pMessage != _SUCCESS) { Dispatch(BleDidConnectError, pMessage); return; }
			if (BleDidInitialize != null) BleDidInitialize();
		}

		/// <summary>
		/// On success the devices found are read from the plugin's list: names separated by commas,
		/// in the plugin's order, so an entry's position is the index to connect to.
		/// </summary>
		public void OnBleDidCompletePeripheralScan(string pMessage)
		{
			if (pMessage != _SUCCESS) { Dispatch(BleDidCompletePeripheralScanError, pMessage); return; }

			string vList = ApiManager.instance.GetListOfDevices() ?? string.Empty;
			List<object> vPeripherals = new List<object>(vList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
			if (BleDidCompletePeripheralScan != null) BleDidCompletePeripheralScan(vPeripherals);
		}

		/// <summary>
		/// The state is set before the event goes out, so listeners already see isConnected.
		/// </summary>
		public void OnBleDidConnect(string pMessage)
		{
			if (pMessage != _SUCCESS) { Dispatch(BleDidConnectError, pMessage); return; }
			HandleOnBleDidConnectEvent();
			if (OnBleDidConnectEvent != null) OnBleDidConnectEvent();
		}

		public void OnBleDidDisconnect(string pMessage)
		{
			if (pMessage != _SUCCESS) { Dispatch(BleDidDisconnectError, pMessage); return; }
			HandleOnBleDidDisconnectEvent();
			if (OnBleDidDisconnectEvent != null) OnBleDidDisconnectEvent();
		}

		/// <summary>
		/// The data event carries the message's text as bytes.
		/// </summary>
		protected virtual void OnBleDidReceiveData(string pMessage)
		{
			if (OnBleDidReceiveDataEvent != null) OnBleDidReceiveDataEvent(Encoding.Default.GetBytes(pMessage ?? string.Empty));
		}

		public void OnFirmwareVersion(string pMessage)
		{
			Dispatch(OnFirmwareVersionEvent, pMessage);
		}

		/// <summary>
		/// The progress is a percentage as text, e.g. "42 %".
		/// </summary>
		public void OnUpdateProgress(string pMessage)
		{
			Dispatch(OnUpdateProgressEvent, pMessage);
		}

		public void OnUpdateSuccess(string pMessage)
		{
			Dispatch(OnUpdateSuccessEvent, pMessage);
		}

		public void OnUpdateFail(string pMessage)
		{
			Dispatch(OnUpdateFailEvent, pMessage);
		}

		#endregion

		#region Protected methods

		protected virtual void HandleOnBleDidConnectEvent()
		{
			_isConnected = true;
		}

		protected virtual void HandleOnBleDidDisconnectEvent()
		{
			_isConnected = false;
		}

		#endregion

		private static void Dispatch(Action<string> pEvent, string pMessage)
		{
			if (pEvent != null) pEvent(pMessage);
		}
	}
}
