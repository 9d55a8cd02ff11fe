/*
 * Controls screen for a connected device: it logs received data, sends hand-typed bytes, sets the
 * request interval and starts a firmware update. The update is a chain of three asynchronous
 * steps: download the info XML, parse it with FirmwareChecker, then download the binary from the
 * parsed URL and pass its bytes to UpdateFirmware. Each step subscribes its handler to a static
 * completion event just before starting, and each handler unsubscribes itself first, so one
 * completion triggers one step.
 */
using System.Linq;
using System.Text;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using WorkbenchApi.Core;


namespace WorkbenchApi.TestApp
{
    public class ScreenControls : Screen
    {
        public Text log;
        public InputField inputFieldRequestInterval;
        public InputField inputFieldSendCommand;
        public Text textRequestInterval;
        public Button buttonDisconnect;

        public void HandleOnBleDidReceiveDataEvent(byte[] pData)
        {
            // Decodes the bytes as text with the platform's default encoding, not as hex, and
            // replaces the previous log.
            log.text = Encoding.Default.GetString(pData);
        }

        #region UI Events
        public void OnClickSetRequestInterval()
        {
            // Text that is not an integer throws here, before the label or field change.
            ApiManager.instance.SetRequestLoopTimer(System.Convert.ToInt32(inputFieldRequestInterval.text));
            textRequestInterval.text = inputFieldRequestInterval.text + " ms";
            inputFieldRequestInterval.text = string.Empty;
        }

        public void OnClickSendCommand()
        {
            // Split() breaks on whitespace and each token is read as hex, so "0A FF" sends {0x0A,
            // 0xFF}; a token that is not hex or exceeds FF throws and nothing is sent.
            byte[] btData = inputFieldSendCommand.text.Split().Select(s => System.Convert.ToByte(s, 16)).ToArray();
            
            ApiManager.instance.SendData(btData);
        }

        public void OnClickDisconnect()
        {
            ApiManager.instance.Disconnect();
        }

        public void OnClickUpdate()
        {
            DownloadManager.OnDownloadComplete += HandleOnDownloadCompleteXml;
            ApiManager.instance.downloadManager.StartDownload(ApiManager.INFO_XML);
        }

        public void OnClickGetVersion()
        {
            ApiManager.instance.GetFirmwareVersion();
        }
        #endregion UI Events

        private void HandleOnDownloadCompleteXml(WWW pWww)
        {
            DownloadManager.OnDownloadComplete -= HandleOnDownloadCompleteXml;

            if(!string.IsNullOrEmpty(pWww.error))
            {
                Debug.Log("[ScreenControls](HandleOnDownloadCompleteXml) Fail.");
            }
            else
            {
                Debug.Log("[ScreenControls](HandleOnDownloadCompleteXml) Success.");

                XmlDocument lxml = new XmlDocument();
                lxml.LoadXml(pWww.text);

                FirmwareChecker.OnParseComplete += HandleOnParseComplete;
                ApiManager.instance.firmwareChecker.ParseFirmwareInformation(lxml, ApiManager.FIRMWARE_ID);
            }
        }

        private void HandleOnParseComplete(FirmwareChecker.FirmwareParseData pFirmwareParseData)
        {
            FirmwareChecker.OnParseComplete -= HandleOnParseComplete;

            // On a failed parse the chain ends here without logging.
            if(pFirmwareParseData.didSucceed)
            {
                DownloadManager.OnDownloadComplete += HandleOnDownloadCompleteBin;
                ApiManager.instance.downloadManager.StartDownload(pFirmwareParseData.hostedUrl);
            }
        }

        private void HandleOnDownloadCompleteBin(WWW pWww)
        {
            DownloadManager.OnDownloadComplete -= HandleOnDownloadCompleteBin;

            if (!string.IsNullOrEmpty(pWww.error))
            {
                Debug.Log("[ScreenControls](HandleOnParseCompleteBin) Fail.");
            }
            else
            {
                Debug.Log("[ScreenControls](HandleOnParseCompleteBin) Success.");

                ApiManager.instance.UpdateFirmware(pWww.bytes);
            }
        }
    }
}
