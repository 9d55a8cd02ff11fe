/*
 * Sets up a single, scene-persistent manager that owns the Bluetooth bridge, the hardware event
 * handler object, a download manager and a firmware checker, and forwards the app's BLE calls to
 * the bridge. Awake registers the component as the static instance, which creates the download
 * manager and firmware checker. Start then builds the bridge, spawns the handler prefab as a child
 * and starts the native connection, and only then raises ApiManagerStartEvent. Until Start has
 * run, every public BLE method does nothing or returns a fixed fallback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

namespace WorkbenchApi.Core
{
	public class ApiManager : MonoBehaviour
	{
		#region Static private variables

		public static string INFO_XML = "https://www.toyupdates.example/workbench_2017_update_info.xml";
		public static string FIRMWARE_ID = "smart_workbench_2017";

		private static ApiManager _instance;

		#endregion

		#region Event

		public static event Action ApiManagerStartEvent;

		static private void DispatchApiManagerStart()
		{ 
			// Without the null check, raising the event with no subscribers would throw a
			// NullReferenceException.
			if (ApiManagerStartEvent != null) { ApiManagerStartEvent.Invoke(); }
		}

		#endregion

		#region Static Public methods

		public static ApiManager instance
		{
			get 
			{
				// The error is only logged; null is still returned, so callers reading instance
				// before Awake must handle it.
				if (_instance == null) 
				{
					Debug.LogError("[ApiManager](instance) ApiManager not intialized please call Initialize first.");
				} 
				return _instance; 
			}
		}

		public static void Initialize(ApiManager pApiManager)
		{
			// Deinitialize always clears _instance, so the check below always passes and the
			// newest component replaces any earlier one, after that one's children are destroyed.
			Deinitialize();

			if (_instance == null)
			{
				_instance = pApiManager;
				_instance.RunPostConstruction();
			}
		}

		public static void Deinitialize()
		{
			if (_instance != null)
			{
				foreach (Transform aChild in _instance.transform)
				{
					// Outside play mode, such as in editor scripts, Destroy is not allowed, so
					// DestroyImmediate is used instead.
					if (Application.isPlaying)
					{
						MonoBehaviour.Destroy(aChild.gameObject);
					}
					else
					{
						MonoBehaviour.DestroyImmediate(aChild.gameObject);
					}
				}
			}
			
			_instance = null;
		}

		#endregion

		#region Public variables

		public BridgeHardare bridgeHardare
		{
			get{ return _bridgeHardware; }
		}

		public HardwareEventHandler hardareEventHandler
		{
			get { return _hardareEventHandler; }
		}

		public DownloadManager downloadManager
		{
			get {  return _downloadManager; }
		}

		public FirmwareChecker firmwareChecker
		{
			get { return _firmwareChecker; }
		}

		#endregion

		#region Private variables

		private BridgeHardare 		_bridgeHardware;
		private HardwareEventHandler _hardareEventHandler;
		private DownloadManager 	_downloadManager;
		private FirmwareChecker 	_firmwareChecker;

		private bool 				_isHardwareActive;

		#endregion

		#region MonoBehaviour methods

		void Awake()
		{
			Initialize(this);

			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}

		void Start()
		{
			// Keeps the manager, and with it the child handler and test app objects, alive across
			// scene loads.
			DontDestroyOnLoad(this.gameObject);

			// textConnected must be assigned in the inspector; if it is empty, this line throws
			// and the rest of Start does not run.
			textConnected.enabled = false;
			// An EventSystem prefab is loaded from Resources only when the scene has none, so two
			// never coexist.
			if (EventSystem.current == null)
			{
				GameObject gameObject = Instantiate(Resources.Load("EventSystem")) as GameObject;
				gameObject.name = "EventSystem";
				DontDestroyOnLoad(gameObject);
			}

			_bridgeHardware = new BridgeHardare();

			StartHardware();
			// Listeners fire once the hardware bridge has started, so their calls reach it.
			ApiManager.DispatchApiManagerStart();
			if (startTestApp) { StartTestApp(); }
		}

		void RunPostConstruction()
		{
			_downloadManager = new DownloadManager();
			_firmwareChecker = new FirmwareChecker();
		}

		void OnDestroy()
		{
			_downloadManager.Dispose();
			_firmwareChecker.Dispose();
			_downloadManager 	= null;
			_firmwareChecker 	= null;
			_bridgeHardware 	= null;
			_hardareEventHandler = null;
			textConnected = null;
		}

		#endregion

		#region Private methods

		void StartTestApp()
		{
			GameObject gameObject = Instantiate(Resources.Load("BleTestApp")) as GameObject;
			gameObject.name = "BleTestApp";

			gameObject.transform.SetParent(this.gameObject.transform);
		}

		void StartHardware()
		{			
			// _isHardwareActive makes this idempotent: a second call neither spawns another
			// handler nor restarts the bridge.
			if (_bridgeHardware == null) { return; }
			if (_isHardwareActive) { return; }
			GameObject gameObject = Instantiate(Resources.Load("ApiHardwareEventHandler")) as GameObject;
			// If the prefab has no HardwareEventHandler component, the field is left null.
			_hardareEventHandler = gameObject.GetComponent<HardwareEventHandler>();
			gameObject.name = "ApiHardwareEventHandler";
			// Because the handler is parented under the manager, Deinitialize destroys it along
			// with the test app.
			gameObject.transform.SetParent(this.gameObject.transform);
			_isHardwareActive = true;

			_bridgeHardware.Start();
		}

		#endregion

		#region Public methods		
		public string GetListOfDevices() 
		{
			// Returns an empty string before Start; afterwards the bridge's result is passed
			// through, and that can be null.
			if (_bridgeHardware == null) { return string.Empty; }
			return _bridgeHardware.GetListOfDevices();
		}

		public void SendData(byte[] pData)
		{
			if (_bridgeHardware == null) { return; }
			_bridgeHardware.SendData(pData);
		}

		public void SetRequestLoopTimer(int pDuration)
		{
			if (_bridgeHardware == null) { return; } 
			_bridgeHardware.SetRequestLoopTimer(pDuration);
		}

        public void ScanForPeripherals()
        {
			Debug.Log("[ApiManager](ScanForPeripherals)");
			if (_bridgeHardware == null) { return; }
			Debug.Log("Scanning for peripherals.");
            _bridgeHardware.ScanForPeripherals();
        }

        public bool ConnectPeripheralAtIndex(int pIndex)
		{
            if (_bridgeHardware == null) { return false; }
			return _bridgeHardware.ConnectPeripheralAtIndex(pIndex);
        }

		public void Disconnect()
		{
            if (_bridgeHardware == null) { return; }
            _bridgeHardware.Disconnect();
        }			

		public int GetBleState() 
		{
            // Returns a fixed 5 before the bridge exists, unlike the 0 that BridgeHardare returns
            // when its native bridge is missing.
            if (_bridgeHardware == null) { return 5; }
			return _bridgeHardware.GetBleState() ;
		}

        public void RequestPermission(int pPermissionInt)
        {
            if (_bridgeHardware == null) { return; }
            _bridgeHardware.RequestPermission(pPermissionInt);
        }

        public void UpdateFirmware(byte[] pUpdateFile)
        {
            if (_bridgeHardware == null) { return; }
            _bridgeHardware.UpdateFirmware(pUpdateFile);
        }

		public void GetFirmwareVersion()
		{
			if (_bridgeHardware == null) { return; }
			_bridgeHardware.GetFirmwareVersion();
		}

		#endregion

		#region Test UI
		public Text textConnected;
		// Set in the test app's scene, which runs the Bluetooth test app instead of the game.
		public bool startTestApp;

		#endregion
	}
}
