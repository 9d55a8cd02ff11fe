/*
 * Drives the test app's screen flow from the static BLE events of HardwareEventHandler. At most
 * one of the Init, Search and Controls screens is shown at a time through SetScreenState, and
 * _screenState records which. Each BLE event is forwarded to the matching screen only if that
 * screen is current. Connect, disconnect and initialize events also move the app on: Init goes to
 * Search on initialize, Search to Controls on connect, and any state to Search on disconnect.
 */
using UnityEngine;


namespace WorkbenchApi.TestApp
{
    public class BleTestApp : MonoBehaviour
    {
        public ScreenSearch screenSearch;
        public ScreenControls screenControls;
        public ScreenInit screenInit;
        public Workbench workbench;

        /// <summary>
        /// Current screen; event handlers check it before forwarding, so hidden screens receive no
        /// events.
        /// </summary>
        private ScreenState _screenState;

        private void Start()
        {
            // Starts on the Init screen, which shows a spinner until the framework reports
            // initialization.
            SetScreenState(ScreenState.Init);

            // The events are static, so they outlive this object; OnDestroy removes every handler
            // added here to stop calls into a destroyed component.
            Core.HardwareEventHandler.OnBleDidDisconnectEvent += HandleOnBleDidDisconnectEvent;
            Core.HardwareEventHandler.OnBleDidConnectEvent += HandleOnBleDidConnectEvent;
            Core.HardwareEventHandler.BleDidInitialize += HandleOnBleDidInitializeEvent;
            Core.HardwareEventHandler.BleDidConnectError += HandleOnBleDidInitializeErrorEvent;
            Core.HardwareEventHandler.BleDidCompletePeripheralScan += HandleOnBleDidCompletePeripheralScanEvent;
            Core.HardwareEventHandler.BleDidCompletePeripheralScanError += HandleOnBleDidCompletePeripheralScanErrorEvent;
            Core.HardwareEventHandler.OnBleDidReceiveDataEvent += HandleOnBleDidReceiveDataEvent;
        }

        private void OnDestroy()
        {
            Core.HardwareEventHandler.OnBleDidDisconnectEvent -= HandleOnBleDidDisconnectEvent;
            Core.HardwareEventHandler.OnBleDidConnectEvent -= HandleOnBleDidConnectEvent;
            Core.HardwareEventHandler.BleDidInitialize -= HandleOnBleDidInitializeEvent;
            Core.HardwareEventHandler.BleDidConnectError -= HandleOnBleDidInitializeErrorEvent;
            Core.HardwareEventHandler.BleDidCompletePeripheralScan -= HandleOnBleDidCompletePeripheralScanEvent;
            Core.HardwareEventHandler.BleDidCompletePeripheralScanError -= HandleOnBleDidCompletePeripheralScanErrorEvent;
            Core.HardwareEventHandler.OnBleDidReceiveDataEvent -= HandleOnBleDidReceiveDataEvent;
        }

        private void SetScreenState(ScreenState pState)
        {
            _screenState = pState;

            switch(_screenState)
            {
                case ScreenState.Search:
                    screenSearch.SetActive(true);
                    screenControls.SetActive(false);
                    screenInit.SetActive(false);
                    break;
                case ScreenState.Controls:
                    screenSearch.SetActive(false);
                    screenControls.SetActive(true);
                    screenInit.SetActive(false);
                    break;
                case ScreenState.Init:
                    screenSearch.SetActive(false);
                    screenControls.SetActive(false);
                    screenInit.SetActive(true);
                    break;
                // Any other state hides all three screens.
                default:
                    screenSearch.SetActive(false);
                    screenControls.SetActive(false);
                    screenInit.SetActive(false);
                    break;
            }
        }


        #region Event Handler Methods
        private void HandleOnBleDidDisconnectEvent()
        {
            SetScreenState(ScreenState.Search);
        }

        private void HandleOnBleDidConnectEvent()
        {
            // Forwarded before the switch, while the Search screen is still active; the switch
            // then deactivates it.
            if (_screenState == ScreenState.Search) screenSearch.HandleOnBleDidConnectEvent();

            SetScreenState(ScreenState.Controls);
        }

        private void HandleOnBleDidInitializeEvent()
        {
            // Init hears the result before the app moves on to Search.
            if (_screenState == ScreenState.Init) screenInit.HandleOnBleDidInitializeEvent();

            SetScreenState(ScreenState.Search);
        }

        private void HandleOnBleDidInitializeErrorEvent(string pErrorMessage)
        {
            // No state change on error, so the Init screen stays up showing the message.
            if (_screenState == ScreenState.Init) screenInit.HandleOnBleDidInitializeErrorEvent(pErrorMessage);
        }
        
        private void HandleOnBleDidCompletePeripheralScanEvent(System.Collections.Generic.List<object> pPeripherals)
        {
            if (_screenState == ScreenState.Search) screenSearch.HandleOnBleDidCompletePeripheralScanEvent(pPeripherals);
        }

        private void HandleOnBleDidCompletePeripheralScanErrorEvent(string pErrorCode)
        {
            if (_screenState == ScreenState.Search) screenSearch.HandleOnBleDidCompletePeripheralScanErrorEvent(pErrorCode);
        }

        /// <summary>
        /// Only the Controls screen displays incoming data; in other states it is dropped.
        /// </summary>
        public void HandleOnBleDidReceiveDataEvent(byte[] pData)
        {
            if (_screenState == ScreenState.Controls) screenControls.HandleOnBleDidReceiveDataEvent(pData);
        }
        #endregion


        #region UI Events
        public void OnClickReqeustPermission()
        {
            Core.ApiManager.instance.RequestPermission(0);
        }
        #endregion UI Events
    }
}
