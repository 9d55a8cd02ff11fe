/*
 * Read-only record for one localized entry, which normalizes its text and font path when it is
 * built and exposes every value through getters only.
 */
using UnityEngine;

public class WMLocalizationData
{
	//================================================================================
	// Variables
	//--------------------------------------------------------------------------------
	private string _id;
	private string _string;
	private string _font;
	private float _scale;
	private float _offsetX;
	private float _offsetY;



	//================================================================================
	// Properties
	//--------------------------------------------------------------------------------
	public string id { get { return _id; } }
	public string data { get { return _string; } }
	public string font { get { return _font; } }
	public float scale { get { return _scale; } }
	public float offsetX { get { return _offsetX; } }
	public float offsetY { get { return _offsetY; } }



	//================================================================================
	// Constructor
	//--------------------------------------------------------------------------------
	public WMLocalizationData(string pId, string pString, string pFont, float pScale, float pOffsetX, float pOffsetY)
	{
		_id=pId;
		// Both the two-character sequence backslash-n and the tag <br> become real newlines, so
		// "Line1<br>Line2" ends up as two lines. A null pString throws here.
		_string=pString.Replace("\\n", "\n").Replace("<br>", "\n");
		// The font name is stored as a resource path, so "Arial" becomes "Prefabs/Fonts/Arial".
		_font="Prefabs/Fonts/"+pFont;
		_scale=pScale;
		_offsetX=pOffsetX;
		_offsetY=pOffsetY;
	}

	public override string ToString()
	{
		// Formats every field into one line for logging.
		return string.Format("[WMLocalizationData] id:{0} data:{1} font:{2} scale:{3} offsetX:{4} offsetY:{5}",
			_id,
			_string,
			_font,
			_scale,
			_offsetX,
			_offsetY
		);
	}
}
