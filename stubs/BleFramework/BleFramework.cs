// Stand-in for the Android Bluetooth plugin generalplus.com.blespeechplugin.BleFramework (reached through AndroidJavaClass),
// linked to the one Workbench (see Workbench.cs). It answers by UnityPlayer.UnitySendMessage to "ApiHardwareEventHandler" with "Success"
// or an error text, and while connected sends the workbench's status every frame (or every _SetRequestLoopTimer ms).
using System;
using System.Text;
using com.unity3d.player;
using UnityEngine;
using BLE_State = WorkbenchApiInterface.BLE_State;

namespace generalplus.com.blespeechplugin
{
	[JavaClass("generalplus.com.blespeechplugin.BleFramework")]
	public class BleFramework
	{
		const string _RECEIVER = "ApiHardwareEventHandler", _SUCCESS = "Success";
		const float _SCAN_TIME = 1f, _UPDATE_STEP_TIME = 0.5f;
		static BleFramework _instance;

		string[] _devices = new string[0];
		float _scanTimeLeft, _requestInterval, _requestTimeLeft, _updateTimeLeft;
		bool _connected;
		string _updateVersion;
		int _updatePercent;

		public static void initialize(object pActivity)
		{
			_instance = new BleFramework();
			EngineHost.frameStarted -= Tick;
			EngineHost.frameStarted += Tick;
		}

		public static BleFramework getInstance() => _instance;

		public void _InitBLEFramework() => Send("OnBleDidInitialize", _SUCCESS);

		public void _ScanForPeripherals() { if (_scanTimeLeft <= 0f) _scanTimeLeft = _SCAN_TIME; }

		public bool _SearchDevicesDidFinish() => _scanTimeLeft <= 0f;

		public string _GetListOfDevices() => string.Join(",", _devices);

		public bool _ConnectPeripheralAtIndex(int pIndex) => pIndex >= 0 && pIndex < _devices.Length && _ConnectPeripheral(_devices[pIndex]);

		public bool _ConnectPeripheral(string pName)
		{
			if (pName != Workbench.NAME) return false;
			if (!CanReach()) Send("OnBleDidConnect", "Device not found");
			else if (!_connected) { _connected = true; _requestTimeLeft = 0f; Send("OnBleDidConnect", _SUCCESS); }
			return true;
		}

		public bool isDeviceConnected() => _connected;

		public void _Disconnect() { if (_connected) Drop(); }

		public void _SendData(byte[] pData, int pLength) => Debug.Log("[Workbench] received " + BitConverter.ToString(pData, 0, pLength).Replace('-', ' '));

		public void _SetRequestLoopTimer(int pMilliseconds) => _requestInterval = pMilliseconds / 1000f;

		public void _EnableLocalSpeech() => Debug.Log("[Workbench] local speech on");

		public void _DisableLocalSpeech() => Debug.Log("[Workbench] local speech off");

		public void _PlaySpeech(byte pSpeechId) => Debug.Log("[Workbench] plays speech " + pSpeechId);

		public void _StopSpeech() => Debug.Log("[Workbench] speech stopped");

		public int _GetBleState() => Workbench.bleState;

		/// <summary>The user grants the permission asked for.</summary>
		public void _RequestPermission(int pPermission) { if (Workbench.bleState == BLE_State.CredentialsMismatch) Workbench.bleState = BLE_State.Ready; }

		public void _GetFirmwareVersion()
		{
			if (!_connected) return;
			Debug.Log("[Workbench] reports firmware version " + Workbench.firmwareVersion);
			Send("OnFirmwareVersion", Workbench.firmwareVersion);
		}

		/// <summary>The firmware image is text whose first line is the version it installs.</summary>
		public void _UpdateFirmware(byte[] pImage)
		{
			if (!_connected || pImage == null || pImage.Length == 0) { Send("OnUpdateFail", "No workbench or no firmware image"); return; }
			_updateVersion = Encoding.UTF8.GetString(pImage).Split('\n')[0].Trim();
			_updatePercent = 0;
			_updateTimeLeft = _UPDATE_STEP_TIME;
		}

		static void Tick() => _instance?.Update(Time.unscaledDeltaTime);

		void Update(float pDt)
		{
			if (_scanTimeLeft > 0f && (_scanTimeLeft -= pDt) <= 0f) FinishScan();
			if (_connected && !CanReach()) Drop();
			if (_updateVersion != null && (_updateTimeLeft -= pDt) <= 0f) StepUpdate();
			if (_connected && (_requestTimeLeft -= pDt) <= 0f)
			{
				_requestTimeLeft = _requestInterval;
				Send("OnBleDidReceiveData", Workbench.Status());
			}
		}

		void FinishScan()
		{
			if (!IsBleUsable()) { Send("OnBleDidCompletePeripheralScan", "Bluetooth is not available"); return; }
			_devices = Workbench.powered ? new[] { Workbench.NAME } : new string[0];
			Send("OnBleDidCompletePeripheralScan", _SUCCESS);
		}

		/// <summary>Ten steps of 10 %; a failing update stops after half.</summary>
		void StepUpdate()
		{
			_updateTimeLeft = _UPDATE_STEP_TIME;
			_updatePercent += 10;
			if (Workbench.failNextUpdate && _updatePercent > 50)
			{
				Workbench.failNextUpdate = false;
				_updateVersion = null;
				Send("OnUpdateFail", "Update failed");
				return;
			}
			Send("OnUpdateProgress", _updatePercent + " %");
			if (_updatePercent < 100) return;
			Workbench.firmwareVersion = _updateVersion;
			_updateVersion = null;
			Send("OnUpdateSuccess", _SUCCESS);
		}

		void Drop()
		{
			_connected = false;
			_updateVersion = null;
			Send("OnBleDidDisconnect", _SUCCESS);
		}

		static bool IsBleUsable() => Workbench.bleState == BLE_State.Connected || Workbench.bleState == BLE_State.Ready;

		static bool CanReach() => Workbench.powered && IsBleUsable();

		static void Send(string pMethod, string pArg) => UnityPlayer.UnitySendMessage(_RECEIVER, pMethod, pArg);
	}
}
