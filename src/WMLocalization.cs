/*
 * Holds localized entries per region, each mapping ids to text, font path, scale and offsets.
 * parseLocalization must run first: it reads every XML file in the localization folder, and each
 * file fills one region's table. The region property then picks the active table, falling back to
 * "en" for unknown regions, and the lookup methods read only from that table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class WMLocalization
{
	//================================================================================
	// Variables
	//--------------------------------------------------------------------------------
	private Dictionary<string, Dictionary<string, WMLocalizationData>> _localization;
	private string _region;



	//================================================================================
	// Properties
	//--------------------------------------------------------------------------------
	public string region
	{
		get { return _region; }
		set
		{
			if (!_localization.ContainsKey(value))
			{
				Debug.Log("[WMLocalization] No localization available for region \""+value+"\"");
				_region="en";
			}
			else
			{
				_region=value;
			}
		}
	}



	//================================================================================
	// Constructor
	//--------------------------------------------------------------------------------
	public WMLocalization()
	{
		_localization=new Dictionary<string, Dictionary<string, WMLocalizationData>>();
		// The region starts as "en" with no tables, so any lookup before parseLocalization has
		// added an "en" table throws KeyNotFoundException.
		_region="en";
	}



	//================================================================================
	// Functions
	//--------------------------------------------------------------------------------
	public void parseLocalization()
	{
		string[] data=SoltaRa.instance.assets.loadResourceTextFolder("Data/xml/localization");
		for (int i=0; i<data.Length; i++)
		{
			_parseXml(WMUtils.createXml(data[i]));
		}
	}

	private void _parseXml(XmlDocument pXml)
	{
		// Create strings node
		XmlNode strings=pXml.SelectSingleNode("strings");

		// Create dictionary for region
		string region=strings.Attributes.GetNamedItem("region").InnerText;
		Dictionary<string, WMLocalizationData> regionDictionary=new Dictionary<string, WMLocalizationData>();
		// Add throws ArgumentException if two files declare the same region, and the same happens
		// below for a repeated id within one file.
		_localization.Add(region, regionDictionary);

		// Parse strings
		string id=string.Empty;
		foreach (XmlNode node in strings.SelectNodes("string"))
		{
			id=node.Attributes.GetNamedItem("id").InnerText;
			// Each string node needs id, fontName, fontScale, offsetX and offsetY attributes; a
			// missing one makes GetNamedItem return null and the read throws. Numbers parse with
			// the invariant culture, so "1.5" reads the same on any device locale.
			regionDictionary.Add(id, new WMLocalizationData
			(
				id,
				node.InnerText,
				node.Attributes.GetNamedItem("fontName").InnerText,
				float.Parse(node.Attributes.GetNamedItem("fontScale").InnerText, CultureInfo.InvariantCulture),
				float.Parse(node.Attributes.GetNamedItem("offsetX").InnerText, CultureInfo.InvariantCulture),
				float.Parse(node.Attributes.GetNamedItem("offsetY").InnerText, CultureInfo.InvariantCulture)
			));
		}
	}

	public WMLocalizationData getLocalizationData(string pId)
	{
		// Special case for empty strings (missing data)
		if (pId==string.Empty) { pId="empty_default"; }

		// An empty id was remapped to "empty_default" above; an unknown id logs and returns null
		// here, while the font and string getters return an empty string instead.
		if (!_localization[_region].ContainsKey(pId))
		{
			Debug.Log("[WMLocalization] ERROR: No localization data for : '"+pId+"'");
			return null;
		}
		return _localization[_region][pId];
	}
	
	public bool hasLocalizationData(string pId)
	{
		// Unlike the getters, this check does not remap an empty id, so it is looked up as is.
		return _localization[_region].ContainsKey(pId);
	}

	public string getLocalizationFont(string pId)
	{
		// Special case for empty strings (missing data)
		if (pId==string.Empty) { pId="empty_default"; }
		
		if (!_localization[_region].ContainsKey(pId))
		{
			Debug.Log("[WMLocalization] ERROR: No localization data for : '"+pId+"'");
			return string.Empty;
		}
		return _localization[_region][pId].font;
	}

	public string getLocalizationString(string pId)
	{
		// Special case for empty strings (missing data)
		if (pId==string.Empty) { pId="empty_default"; }
	
		if (!_localization[_region].ContainsKey(pId))
		{
			Debug.Log("[WMLocalization] ERROR: No localization data for : '"+pId+"'");
			return string.Empty;
		}
		return _localization[_region][pId].data;
	}
}
