/*
 * Decides whether device firmware needs updating and fetches it if so, through one promise.
 * checkFirmwareUpdateRequired downloads the info XML, FirmwareChecker parses it into hosted id,
 * URL and version, and then the device version is requested, with the request repeated every 5 s
 * until the device replies. A reply that differs from the hosted version starts the bin download,
 * which resolves true and fills binFile. An equal version resolves false, and every failure calls
 * callFail(false). Each handler removes itself from its static event before it acts.
 */
using UnityEngine;
using System.Xml;
using WorkbenchApi.Core;

public class UpdateInterface
{
    /// <summary>
    /// One promise serves the whole chain, so a second check replaces the promise of a check that
    /// is still running.
    /// </summary>
    private WMPromise<bool> _promise;
    private static UpdateInterface _instance;
    private byte[] _binFile = null;
    private string _hostedId;
    private string _hostedVersion;
    private string _hostedUrl;
    private string _dateHosted;
    private string _currentVersion;

    private Timer _getVersionTimer;

    public UpdateInterface()
    {
        // On expiry the callback sends the request again and restarts the timer, so requests
        // repeat until _handleFirmwareVersionEvent stops it.
        _getVersionTimer = new Timer(5.0f, _startRequestVersionLoop);
    }

    public static UpdateInterface instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UpdateInterface();
            }

            return _instance;
        }
    }

    public string hostedVersion
    {
        get { return _hostedVersion; }
    }

    public byte[] binFile
    {
        get { return _binFile; }
    }

    /// <summary>
    /// Must be called each frame, or the version request is never retried.
    /// </summary>
    public void update(float dt)
    {
        _getVersionTimer.Update(dt);
    }

    public WMPromise<bool> checkFirmwareUpdateRequired()
    {
        _promise = new WMPromise<bool>();

        // The subscription is made before the download starts so that its completion is not
        // missed.
        DownloadManager.OnDownloadComplete += _onDownloadCompleteXml;
        ApiManager.instance.downloadManager.StartDownload(ApiManager.INFO_XML);

        return _promise;
    }

    private void _onDownloadCompleteXml(WWW pWWW)
    {
        // DownloadManager's event is static, so this handler is removed first to avoid catching
        // the later bin download.
        DownloadManager.OnDownloadComplete -= _onDownloadCompleteXml;
        if (string.IsNullOrEmpty(pWWW.error))
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, no external entities or DTDs are fetched while the XML loads.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(pWWW.text);
                FirmwareChecker.OnParseComplete += _onParseComplete;
                ApiManager.instance.firmwareChecker.ParseFirmwareInformation(xmlDoc, ApiManager.FIRMWARE_ID);
            }
            catch
            {
                Debug.Log("[UpdateInterface] Error parsing firmware info xml!");
                // A parse exception leaves the parse handler subscribed unless it is removed here.
                FirmwareChecker.OnParseComplete -= _onParseComplete;
                _promise.callFail(false);
            }
        }
        else
        {
            Debug.Log("[UpdateInterface] Failed to download Firmware info: " + pWWW.error);
            _promise.callFail(false);
        }
    }

    private void _onDownloadCompleteBin(WWW pWWW)
    {
        DownloadManager.OnDownloadComplete -= _onDownloadCompleteBin;
        if (string.IsNullOrEmpty(pWWW.error))
        {
            // The bytes are kept for binFile before the promise resolves, so done handlers can
            // read them.
            _binFile = pWWW.bytes;
            _promise.callDone(true);
        }
        else
        {
            Debug.Log("[UpdateInterface] Failed to download bin file: " + pWWW.error);
            _promise.callFail(false);
        }
    }

    private void _onParseComplete(FirmwareChecker.FirmwareParseData pFirmwareParseData)
    {
        FirmwareChecker.OnParseComplete -= _onParseComplete;
        if (pFirmwareParseData.didSucceed)
        {
            _dateHosted = pFirmwareParseData.dateUpdated;
            _hostedId = pFirmwareParseData.hostedId;
            _hostedUrl = pFirmwareParseData.hostedUrl;
            _hostedVersion = pFirmwareParseData.hostedVersion;

            // The handler is attached before the first request so an immediate reply is caught.
            HardwareEventHandler.OnFirmwareVersionEvent += _handleFirmwareVersionEvent;
            _startRequestVersionLoop();
        }
        else
        {
            _promise.callFail(false);
        }
    }

    private void _startRequestVersionLoop()
    {
        ApiManager.instance.GetFirmwareVersion();
        _getVersionTimer.Start();
    }

    private void _handleFirmwareVersionEvent(string pMessage)
    {
        // Stopping the timer ends the retries.
        _getVersionTimer.Stop();
        HardwareEventHandler.OnFirmwareVersionEvent -= _handleFirmwareVersionEvent;

        _currentVersion = pMessage;
        // Versions are compared as exact strings, so any difference, older or newer, leads to a
        // download.
        if (_currentVersion != _hostedVersion)
        {
            DownloadManager.OnDownloadComplete += _onDownloadCompleteBin;
            ApiManager.instance.downloadManager.StartDownload(_hostedUrl);
        }
        else
        {
            // Resolving false here means no update is needed.
            _promise.callDone(false);
        }
    }
}
