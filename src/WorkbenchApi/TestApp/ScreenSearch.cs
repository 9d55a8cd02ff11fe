/*
 * Lists peripherals found by a scan as connect buttons. OnClickRefresh shows the spinner and
 * starts a scan; the scan-complete handler rebuilds the list and hides the spinner, and the error
 * handler hides it and reports no devices. Buttons are created from buttonPrefab under
 * transformContent and tracked in _buttons, which is emptied before each rebuild, on connect and
 * whenever the screen is disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace WorkbenchApi.TestApp
{
    public class ScreenSearch : Screen
    {
        public ActivitySpinner activitySpinner;
        public Transform transformContent;
        public Object buttonPrefab;
        public Text textLog;
        public ContentSizeFitter contentSizeFitter;

        private List<GameObject> _buttons;

        void Start()
        {
            _buttons = new List<GameObject>();
        }

        void OnDestroy()
        {
            _buttons.Clear();

            _buttons = null;
            activitySpinner = null;
            transformContent = null;
            buttonPrefab = null;
        }

        void OnEnable()
        {
            activitySpinner.Hide();
        }

        /// <summary>
        /// Runs when BleTestApp switches to another screen, so leaving Search discards the list.
        /// </summary>
        void OnDisable()
        {
            activitySpinner.Hide();
            RemoveButtons();
        }

        # region UI Events
        public void OnClickRefresh()
        {
            activitySpinner.Show();
            Core.ApiManager.instance.ScanForPeripherals();
            textLog.text = string.Empty;
        }

        #endregion

        public void HandleOnBleDidConnectEvent()
        {
            RemoveButtons();
        }

        public void HandleOnBleDidCompletePeripheralScanEvent(List<object> pPeripherals)
        {
            int i = 0;
            // Each element is cast to string by the foreach; a non-string entry throws.
            foreach (string caught in pPeripherals)
            {
                Debug.Log("[ScreenSearch](HandleOnBleDidCompletePeripheralScanEvent) Device " + i + ": " + caught);
                i++;
            }

            RefreshButtonsOnScreen(pPeripherals);
            activitySpinner.Hide();
        }

        public void HandleOnBleDidCompletePeripheralScanErrorEvent(string pErrorCode)
        {
            activitySpinner.Hide();
            textLog.text = "No BLE devices found.";
            Debug.Log("[ScreenSearch](HandleOnBleDidCompletePeripheralScanErrorEvent) Error scanning: " + pErrorCode);
        }

        private void RefreshButtonsOnScreen(List<object> pPeripherals)
        {
            RemoveButtons();

            int lRowCount = 0;
            GameObject deviceButton = null;
            ButtonDeviceConnect lcomponent = null;

            if (pPeripherals != null)
            {
                foreach (string caught in pPeripherals)
                {
                    // Empty names get no button and no row, so rows stay consecutive: for {"A",
                    // "", "B"}, A is row 0 at y -25 and B is row 1 at y -80.
                    if (string.IsNullOrEmpty(caught)) continue;
                    deviceButton = Instantiate(buttonPrefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                    deviceButton.name = caught;
                    lcomponent = deviceButton.GetComponent<ButtonDeviceConnect>();
                    lcomponent.LoadDataInButton(caught, lRowCount);
                    // Passing false keeps the local position set by LoadDataInButton, now relative
                    // to the content.
                    deviceButton.transform.SetParent(transformContent, false);
                    _buttons.Add(deviceButton);
                    lRowCount++;
                }
            }

            // Recomputes the content height and updates the canvas now, so the scroll area fits
            // the new rows this frame.
            contentSizeFitter.SetLayoutVertical();
            Canvas.ForceUpdateCanvases();

            if (lRowCount == 0) textLog.text = "No BLE devices found.";
        }

        private void RemoveButtons()
        {
            foreach (GameObject go in _buttons)
            {
                Destroy(go);
            }

            _buttons.Clear();
        }
    }
}
