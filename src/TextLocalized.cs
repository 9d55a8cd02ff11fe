/*
 * Treats the text it is given as a localization id. setText looks up the entry, turns "<br>" into
 * line breaks, fills numbered {n} placeholders, and scales the font size and offsets from the
 * entry. Setting doLocalization to false turns text into a plain pass-through. The font asset is
 * picked by localization from the prop's text before the base asset is built.
 */
using System;
using UnityEngine;
using TMPro;

public class TextLocalized : TextBase
{
    //----------------------------------------------------------
    //      INIT/DISPOSE
    //----------------------------------------------------------
	public TextLocalized(TextBaseProp pProp)
        : base(pProp)
	{
	}

    public override void dispose()
    {
        base.dispose();

        _data = null;
    }

    //----------------------------------------------------------
    //      OVERRIDES
    //----------------------------------------------------------
    public bool doLocalization
    {
        get { return _localized; }
        set { _localized = value; }
    }

    protected override void _buildAsset(ElementProp pProp)
    {
        // The prop's text is the key for picking the font, and id is overwritten with
        // "TextLocalized".
        pProp.asset = SoltaRa.instance.localization.getLocalizationFont((pProp as TextBaseProp).text);
        pProp.id = "TextLocalized";
        base._buildAsset(pProp);
    }    

    public override string text
    {
        get
        {
            return base.text;
        }
        set
        {
            setText(value);
        }
    }

    //----------------------------------------------------------
    //      PROPS
    //----------------------------------------------------------
    private WMLocalizationData _data;
    private WMLocalizationData _scaledData;
    /// <summary>
    /// Field initializers run before base constructors in C#, so this is already true when
    /// TextBase's constructor assigns text, and the prop's text is localized then.
    /// </summary>
    private bool _localized = true;

    //----------------------------------------------------------
    //      METHODS
    //----------------------------------------------------------
    public void setText(string pId, string[] pVariables = null)
    {
        if (_textMeshPro != null)
        {
            if (_localized)
            {
                _data = SoltaRa.instance.localization.getLocalizationData(pId);
                if (_data == null)
                {
                    // A missing id is shown with a "**_" prefix. _data is now null, so
                    // setVariables does nothing afterwards, and the current font scale is left as
                    // it was.
                    _textMeshPro.text = "**_" + pId;
                }
                else
                {
                    string nData = _data.data;

                    //  handle new lines..
                    nData = nData.Replace("<br>", "\n");

                    _textMeshPro.text = _replaceVars(nData, pVariables);
                    // Removes the previously applied scale before applying the new one, so the
                    // scale is applied only once.
                    if (_scaledData != null)
                    {
                        fontSize = fontSize / _scaledData.scale;
                    }
                    // Example: fontSize 360 with scale 1.2 becomes 432; a later id with scale 0.5
                    // gives 432 / 1.2 = 360, then 180.
                    fontSize = fontSize * _data.scale;
                    _scaledData = _data;

                    offsetX = _data.offsetX;
                    offsetY = _data.offsetY;
                }
            }
            else
            {
                base.text = pId;
            }
        }
    }

    public void setVariables(string[] pVariables)
    {
        if (_data == null)
        {
            return;
        }

        // Rebuilds from the stored entry, so new variables replace the old ones instead of editing
        // already filled text.
        string nData = _data.data;

        //  handle new lines..
        nData = nData.Replace("<br>", "\n");

        _textMeshPro.text = _replaceVars(nData, pVariables);
    }

    private string _replaceVars(string pText, string[] pVars)
    {
        string nStr = string.Empty;
        // Splits on '}' and then on '{'. For "a {0} b {1}" with ["x","y"], the pieces "a {0", " b
        // {1" and "" give "a x b y". A missing index adds "[Missing {n}]", and non-numeric text
        // between braces makes int.Parse throw.
        string[] nSplit = pText.Split('}');
        foreach (string s in nSplit)
        {
            string[] nSub = s.Split('{');
            nStr += nSub[0];
            if (nSub.Length > 1)
            {
                int nId = int.Parse(nSub[1]);
                if (pVars != null && pVars.Length > nId)
                {
                    nStr += pVars[nId];
                }
                else
                {
                    nStr += "[Missing {" + nId + "}]";
                }
                nSub = null;
            }
        }
        nSplit = null;
        return nStr;
    }
}
