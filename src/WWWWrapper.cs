using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class WWWWrapper : MonoBehaviour
{
    private static GameObject _go;
    private static WWWWrapper _instance;

    public static WWWWrapper instance
    {
        get
        {
            if (_instance != null)
            {
                return _instance;
            }

            // The first access creates the host GameObject; later accesses reuse the stored
            // component while it still exists.
            _go = new GameObject("WWWWrapper");
            _instance = _go.AddComponent<WWWWrapper>();
            return _instance;
        }
    }

    public void request(string pURL, Action<WWW> pCallback)
    {
        StartCoroutine(_doQuery(pURL, pCallback));
    }

    public WMPromise<string> request(string pURL)
    {
        WMPromise<string> tPromise = new WMPromise<string>();
        this.request(pURL, delegate (WWW pWWW)
        {
            // The try also wraps the promise callbacks: an exception thrown inside a done callback
            // ends callDone early and triggers callFail, which runs the fail and always callbacks.
            try
            {
                if (string.IsNullOrEmpty(pWWW.error))
                {
                    tPromise.callDone(pWWW.text);
                }
                else
                {
                    Debug.Log(pWWW.error);
                    tPromise.callFail(pWWW.error);
                }
            }
            catch
            {
                tPromise.callFail("Unknown Error");
            }
        });
        return tPromise;
    }

    public WMPromise<JSONNode> requestJSON(string pURL)
    {
        WMPromise<JSONNode> tPromise = new WMPromise<JSONNode>();
        this.request(pURL, delegate (WWW pWWW)
        {
            try
            {
                if (string.IsNullOrEmpty(pWWW.error))
                {
                    JSONNode tJSON = JSONNode.Parse(pWWW.text);
                    if (tJSON != null)
                    {
                        tPromise.callDone(tJSON);
                    }
                    else
                    {
                        // Parse returning null is reported as a failure carrying a small JSON
                        // object with a msg field.
                        tPromise.callFail(JSONNode.Parse("{ \"msg\": \"Parsed JSON came back as null\" }"));
                    }
                }
                else
                {
                    Debug.Log(pWWW.error);
                    // The error text is converted to a JSONNode implicitly.
                    tPromise.callFail(pWWW.error);
                }
            }
            catch
            {
                tPromise.callFail("{ \"msg\": \"Unknown Error\" }");
            }
        });
        return tPromise;
    }

    private IEnumerator<WWW> _doQuery(string pURL, Action<WWW> pCallback)
    {
        WWW www = new WWW(pURL);
        yield return www;
        pCallback(www);
    }
}
