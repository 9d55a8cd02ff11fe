// Stand-in for the in-app web view plugin (WebViewObject): fetches the page through WWW and reports a failure to the error callback; nothing is drawn.
using System;
using System.Collections;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	private Action<string> _onError;
	private Action<string> _onLoaded;
	private bool _visible;

	public void Init(Action<string> cb = null, bool transparent = false, string ua = "", Action<string> err = null, Action<string> ld = null, bool enableWKWebView = false)
	{
		_onError = err;
		_onLoaded = ld;
	}

	// Nothing is drawn, so the page's margins change nothing.
	public void SetMargins(int left, int top, int right, int bottom)
	{
	}

	public void SetVisibility(bool v)
	{
		_visible = v;
	}

	public void LoadURL(string url)
	{
		StartCoroutine(_load(url));
	}

	// No script engine here: pages are fetched, not run, so messages from them (the Init callback) never come.
	public void EvaluateJS(string js)
	{
	}

	private IEnumerator _load(string pUrl)
	{
		WWW vWWW = new WWW(pUrl);
		yield return vWWW;
		if (!string.IsNullOrEmpty(vWWW.error))
		{
			if (_onError != null) _onError(vWWW.error);
			yield break;
		}
		Debug.Log("[WebView] " + pUrl + " loaded" + (_visible ? "" : " (hidden)"));
		if (_onLoaded != null) _onLoaded(pUrl);
	}
}
