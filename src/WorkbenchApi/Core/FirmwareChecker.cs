using System;
using System.Xml;
using UnityEngine;

namespace WorkbenchApi.Core
{
	/// <summary>
	/// Reads the update-info XML, one element per hosted firmware:
	/// <c>&lt;updates&gt;&lt;firmware id="smart_workbench_2017" version="1.1" url="http://.../workbench.bin" date="2017-06-01" /&gt;&lt;/updates&gt;</c>
	/// </summary>
	public class FirmwareChecker
	{
		public class FirmwareParseData
		{
			public bool didSucceed;
			public string hostedId;
			public string hostedVersion;
			public string hostedUrl;
			public string dateUpdated;
		}

		public static event Action<FirmwareParseData> OnParseComplete;

		private bool _isDisposed;

		/// <summary>
		/// Succeeds when the document has a firmware element with this id and a version and url.
		/// </summary>
		public void ParseFirmwareInformation(XmlDocument pXml, string pFirmwareId)
		{
			if (_isDisposed) return;

			FirmwareParseData vData = new FirmwareParseData();
			foreach (XmlElement vFirmware in pXml.GetElementsByTagName("firmware"))
			{
				if (vFirmware.GetAttribute("id") != pFirmwareId) continue;

				vData.hostedId = pFirmwareId;
				vData.hostedVersion = vFirmware.GetAttribute("version");
				vData.hostedUrl = vFirmware.GetAttribute("url");
				vData.dateUpdated = vFirmware.GetAttribute("date");
				vData.didSucceed = vData.hostedVersion != string.Empty && vData.hostedUrl != string.Empty;
				break;
			}

			Debug.Log("[FirmwareChecker](ParseFirmwareInformation) " + pFirmwareId + " hosted version: " + vData.hostedVersion);
			if (OnParseComplete != null) OnParseComplete(vData);
		}

		public void Dispose()
		{
			_isDisposed = true;
		}
	}
}
