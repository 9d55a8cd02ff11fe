/*
 * Holds the construction settings for text elements: default text, size, anchor, alignment, box
 * size and spacing, which TextBase copies onto its TextMeshPro. font is another name for the base
 * prop's asset, so setting either one changes both.
 */
using UnityEngine;
using TMPro;

public class TextBaseProp : ElementProp
{
    public int sortingOrder = 0;

    public string text = string.Empty;
    public float fontSize = 360f;
    public TextContainerAnchors anchor = TextContainerAnchors.Middle;
    public TextAlignmentOptions alignment = TextAlignmentOptions.Center;    
    public float width = 500f;
    public float height = 100f;
    public float lineSpacing = 0f;
    public float characterSpacing = 0f;
    public int wordWrap = 0;

    //----------------------------------------------------------
    //      INIT/DISPOSE
    //----------------------------------------------------------
	public TextBaseProp()
		: base()
	{
	}

    //----------------------------------------------------------
    //      PROPS
    //----------------------------------------------------------
    public string font
    {
        get { return asset; }
        set { asset = value; }
    }
}
