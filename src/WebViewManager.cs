/*
 * Shows a page in a native web view. Start destroys any earlier view, creates a new WebViewObject,
 * and then loads the static url, either directly when it starts with http or by copying a
 * StreamingAssets file into persistent storage and opening the copy. Load errors dispatch
 * PRIVACY_POLCITY_FAILED, and dispose destroys the view.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WebViewManager : MonoBehaviour
{
    public static string url;

    private WebViewObject _webViewObject;

    public void setVisibility(bool v)
    {
        if (_webViewObject != null)
        {
            _webViewObject.SetVisibility(v);
        }
    }

    // Use this for initialization
    public IEnumerator Start()
    {
        // Destroy old instance.
        _destroyWebViewObject();

        // The webview object is tied to a new game object because of the callbacks being used.
        _webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
        _webViewObject.Init(
           delegate (string msg)
           {
               Debug.Log(string.Format("CallFromJS[{0}]", msg));
           },
           false,
           string.Empty,
           delegate (string msg)
           {
               Debug.Log(string.Format("CallOnError[{0}]", msg));
               SoltaRa.instance.dispatcher.dispatchEvent(new WMEvent(EVENT.PRIVACY_POLCITY_FAILED, null));
           },
           null,
           false);


        // The bottom margin is a quarter of the screen height, for example 480 pixels on a
        // 1920-pixel-high screen.
        _webViewObject.SetMargins(5, 5, 5, Screen.height / 4);
        _webViewObject.SetVisibility(true);

        RuntimePlatform tPlatform = Application.platform;
        // On platforms outside this list the view is created and shown but nothing is loaded.
        if (tPlatform != RuntimePlatform.OSXEditor && tPlatform != RuntimePlatform.OSXPlayer
            && tPlatform != RuntimePlatform.IPhonePlayer && tPlatform != RuntimePlatform.Android)
        {
            yield break;
        }

        // url must be set before Start runs; spaces are encoded as %20 before loading.
        if (url.StartsWith("http"))
        {
            _webViewObject.LoadURL(url.Replace(" ", "%20"));
        }
        else
        {
            string src = System.IO.Path.Combine(Application.streamingAssetsPath, url);
            string dst = System.IO.Path.Combine(Application.persistentDataPath, url);

            string result = string.Empty;
            if (src.Contains("://"))
            {
                WWW www = new WWW(src);
                yield return www;

                result = www.text;
            }
            else
            {
                result = File.ReadAllText(src);
            }
            File.WriteAllText(dst, result);
            _webViewObject.LoadURL("file://" + dst.Replace(" ", "%20"));
        }

        if (Application.platform != RuntimePlatform.Android)
        {
            // Defines window.Unity.call for the page once it loads; the function passes a message
            // by briefly adding an iframe whose src uses the unity: scheme.
            _webViewObject.EvaluateJS(
                @"window.addEventListener('load', function() {
                    window.Unity = {
                        call:function(msg) {
                            var iframe = document.createElement('IFRAME');
                            iframe.setAttribute('src', 'unity:' + msg);
                            document.documentElement.appendChild(iframe);
                            iframe.parentNode.removeChild(iframe);
                            iframe = null;
                        }
                    }
                }, false);");
        }
    }

    // Dispose before switching to next scene.
    public void dispose()
    {
        _destroyWebViewObject();
    }

    private void _destroyWebViewObject()
    {
        if (_webViewObject != null)
        {
            // Destroy takes effect only at the end of the frame, so the rename keeps the dying
            // object apart from the new WebViewObject created in the same frame.
            _webViewObject.name = "WebViewObject_Dead";
            Destroy(_webViewObject.gameObject);
        }
        _webViewObject = null;
    }
}
