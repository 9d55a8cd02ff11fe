using UnityEngine;
using UnityEngine.UI;

namespace WorkbenchApi.TestApp
{
    /// <summary>
    /// One list entry for a scanned peripheral. Clicking it asks ApiManager to connect by index.
    /// </summary>
    public class ButtonDeviceConnect : MonoBehaviour
    {
        public GameObject buttonTitle; 

        private int _buttonIndex;

        /// <summary>
        /// Called from the ScreenSearch to initialize button. This handles dynamic placement on the canvas and uses the param to set it's title text.
        /// </summary>
        /// <param name="pDeviceId">The string of device name for label. How it will be identified by the device not be.</param>
        /// <param name="pRow">Layout in a list order.</param>
        public void LoadDataInButton(string pDeviceId, int pRow)
        {
            RectTransform lrect = transform.GetComponent<RectTransform>();
            // Rows stack downward from y = -25 in steps of 55. For example, row 2 sits at -135.
            lrect.localPosition = new Vector3(0, (-55f * (pRow)) - 25, 0);
            buttonTitle.GetComponent<Text>().text = pDeviceId;
            // The row is passed as the peripheral index, so rows must be numbered in scan-list
            // order.
            _buttonIndex = pRow;
        }

        /// <summary>
        /// OnClick for button if this device found
        /// </summary>
        public void ExecuteBleDevicesListButtonAction()
        {
            bool val = Core.ApiManager.instance.ConnectPeripheralAtIndex(_buttonIndex);
            if (val) Debug.Log("AppControllerBehavior: HandleBleDevicesListButtonConnectEvent: Call is success");
            else Debug.Log("AppControllerBehavior: HandleBleDevicesListButtonConnectEvent: Call did fail");
        }
    }
}
