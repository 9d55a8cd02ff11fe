/*
 * Shows a spinner and a waiting message while the BLE framework initializes; either result handler
 * stops the spinner and replaces the message with success or the error text.
 */
using UnityEngine;
using UnityEngine.UI;


namespace WorkbenchApi.TestApp
{
    public class ScreenInit : Screen
    {
        public ActivitySpinner activitySpinner;
        public Text textLog;

        void Start()
        {
            activitySpinner.Show();
            textLog.text = "Initializing the BLE framework.";
        }

        void OnDestroy()
        {
            activitySpinner = null;
        }

        public void HandleOnBleDidInitializeErrorEvent(string pErrorMessage)
        {
            activitySpinner.Hide();
            textLog.text = "BLE framework initialization: " + pErrorMessage;
        }

        public void HandleOnBleDidInitializeEvent()
        {
            activitySpinner.Hide();
            textLog.text = "BLE framework initialization: SUCCESS";
        }
    }
}
