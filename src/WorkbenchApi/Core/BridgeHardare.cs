/*
 * Wraps the native BLE bridge behind null-checked methods: Start creates it once through
 * NativeBridgeFactory and initialises the BLE framework, and every other method forwards to it.
 * Before Start, or if the factory returns null, the void methods do nothing,
 * ConnectPeripheralAtIndex returns false, GetListOfDevices returns null and GetBleState returns 0.
 */
using UnityEngine;

namespace WorkbenchApi.Core
{
	public class BridgeHardare 
	{
		#region Private Variables

		private NativeBridge 		_nativeBridge;
		private bool _started;

		#endregion
	
		#region MonoBehaviour methods

		public BridgeHardare ()
		{
		}

		#endregion

		#region Public variables

		public NativeBridge nativeBridge
		{
			get { return _nativeBridge; }
		}

		#endregion

		#region Void Functions

		public void Start()
		{
			// The flag is set before creation, so repeat calls return early and never spawn a
			// second native bridge object, even if creation left _nativeBridge null.
			if(_started) { return; }
			_started = true;

			// The name becomes the name of the scene-persistent GameObject that the factory
			// creates.
			_nativeBridge = NativeBridgeFactory.CreateBleNativeBridge ("workbench");
			if (_nativeBridge != null) 
			{
				// The native framework is initialised once, right after creation; no other method
				// in this class initialises it.
				_nativeBridge.InitBleFramework();
			}
		}
		#endregion

		#region Public Methods

		public string GetListOfDevices() 
		{
			// Returns null here, not the empty string that ApiManager returns when it has no
			// bridge.
			if (_nativeBridge == null) { return null; }
			return _nativeBridge.GetListOfDevices();
		}

		public void SendData(byte[] pData)
		{
			if (_nativeBridge == null) { return; }
			_nativeBridge.SendData(pData);
		}

		public void SetRequestLoopTimer(int pDuration)
		{
			if (_nativeBridge == null) { return; }

			_nativeBridge.SetRequestLoopTimer(pDuration);
		}

        public void ScanForPeripherals()
        {
            if (_nativeBridge == null) { return; }

            _nativeBridge.ScanForPeripherals();
        }

        public bool ConnectPeripheralAtIndex(int pIndex)
        {
            if (_nativeBridge == null) { return false; }

            return _nativeBridge.ConnectPeripheralAtIndex(pIndex);
        }

		public void Disconnect()
		{
			if (_nativeBridge == null) { return; }
			_nativeBridge.Disconnect();
		}


		public void DisableLocalSpeech()
		{
			if (_nativeBridge == null) { return; }
			_nativeBridge.DisableLocalSpeech();
		}

		public void EnableLocalSpeech()
		{
			if (_nativeBridge == null) { return; }
            _nativeBridge.EnableLocalSpeech();
        }

		public void PlaySpeech(byte pSpeechId)
		{
			if (_nativeBridge == null) { return; }
			_nativeBridge.PlaySpeech(pSpeechId);
		}

		public void StopSpeech()
		{
			if (_nativeBridge == null) { return; }
			_nativeBridge.StopSpeech();
		}

		public int GetBleState() 
		{
			if (_nativeBridge == null) { return 0; }

			return _nativeBridge.GetBleState();
		}

        public void RequestPermission(int pPermissionInt)
        {
            if (_nativeBridge == null) { return; }
            _nativeBridge.RequestPermission(pPermissionInt);
        }

        public void UpdateFirmware(byte[] pUpdateFile)
        {
            if (_nativeBridge == null) { return; }
            _nativeBridge.UpdateFirmware(pUpdateFile);
        }

		public void GetFirmwareVersion()
		{
			if (_nativeBridge == null) { return; }
			_nativeBridge.GetFirmwareVersion();
		}

		#endregion
	}
}
