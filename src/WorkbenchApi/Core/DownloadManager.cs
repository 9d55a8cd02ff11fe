using System;
using System.Collections;
using UnityEngine;

namespace WorkbenchApi.Core
{
	/// <summary>
	/// Downloads through WWW on the ApiManager's coroutines and reports every finished download,
	/// failed or not, to all listeners of OnDownloadComplete; listeners check WWW.error.
	/// </summary>
	public class DownloadManager
	{
		public static event Action<WWW> OnDownloadComplete;

		private bool _isDisposed;

		public void StartDownload(string pUrl)
		{
			Debug.Log("[DownloadManager](StartDownload) " + pUrl);
			ApiManager.instance.StartCoroutine(Download(pUrl));
		}

		/// <summary>
		/// Downloads still running when disposed are not reported.
		/// </summary>
		public void Dispose()
		{
			_isDisposed = true;
		}

		private IEnumerator Download(string pUrl)
		{
			WWW vWww = new WWW(pUrl);
			yield return vWww;

			if (_isDisposed) yield break;
			if (OnDownloadComplete != null) OnDownloadComplete(vWww);
		}
	}
}
