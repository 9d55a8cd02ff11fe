/*
 * Presents a TextMeshPro component found under the element's root through element-style
 * properties. The constructor copies the prop's anchor, spacing, alignment, size, text and box
 * size onto the component. Each property getter and setter tolerates a missing component by
 * returning neutral defaults (0, empty, Middle, TopLeft) and ignoring writes. Render depth maps to
 * the TextMeshPro sorting order, and color changes fold in the parent's alpha. setWordWrap,
 * getMeshWidth and bounds use the component or renderer directly, without that check.
 */
using UnityEngine;
using TMPro;

public class TextBase : Element
{
    protected TextMeshPro _textMeshPro = null;
    

    //----------------------------------------------------------
    //      INIT/DISPOSE
    //----------------------------------------------------------
	public TextBase(TextBaseProp pProp)
        : base(pProp)
	{		
        // GetComponentInChildren also checks the root itself, so the text can sit on the root or
        // below it.
        _textMeshPro = _root.GetComponentInChildren<TextMeshPro>();
        if (_textMeshPro == null)
        {
            // Only logged: construction continues and the properties below become no-ops. The
            // message shows the prop's font, which is its asset name.
            Debug.Log("[TextBase](new) - No text in element '" + pProp.font + "'");
        }

        anchor = pProp.anchor;
        lineSpacing = pProp.lineSpacing;
        characterSpacing = pProp.characterSpacing;
        alignment = pProp.alignment;
        fontSize = pProp.fontSize;
    
        // text is virtual, so a subclass override runs here during construction.
        text = pProp.text;
        width = pProp.width;
        height = pProp.height;
	}

    //----------------------------------------------------------
    //      PROPS
    //----------------------------------------------------------
    public override int getRenderDepth()
    {
        if (_textMeshPro == null)
        {
            return 0;
        }
        return _textMeshPro.sortingOrder;
    }

    public override int setRenderDepth(int pDepth)
    {
        if (_textMeshPro != null)
        {
            _textMeshPro.sortingOrder = pDepth;
        }
        return pDepth;
    }    

    public Bounds bounds
    {
        get 
        {
            // Reads the Renderer on the root itself, not on a child text object; throws if the
            // root has none.
            return _root.GetComponent<Renderer>().bounds;
        }
    }

    public TextContainerAnchors anchor
    {
        get
        {
            if (_textMeshPro != null)
            {
                return _textMeshPro.textContainer.anchorPosition;
            }
            return TextContainerAnchors.Middle;
        }
        set
        {
            if (_textMeshPro != null)
            {
                _textMeshPro.textContainer.anchorPosition = value;
            }
        }
    }

    public virtual string text
    {
        get
        {
            if (_textMeshPro != null)
            {
                return _textMeshPro.text;
            }
            return string.Empty;
        }
        set
        {
            if (_textMeshPro != null)
            {
                _textMeshPro.text = value;
            }
        }
    }

    public float lineSpacing
    {
        get
        {
            if (_textMeshPro != null)
            {
                return _textMeshPro.lineSpacing;
            }
            return 0f;
        }
        set
        {
            if (_textMeshPro != null)
            {
                _textMeshPro.lineSpacing = value;
            }
        }
    }

    public float characterSpacing
    {
        get
        {
            if (_textMeshPro != null)
            {
                return _textMeshPro.characterSpacing;
            }
            return 0f;
        }
        set
        {
            if (_textMeshPro != null)
            {
                _textMeshPro.characterSpacing = value;
            }
        }
    }

    public TextAlignmentOptions alignment
    {
        get
        {
            if (_textMeshPro != null)
            {
                return _textMeshPro.alignment;
            }
            return TextAlignmentOptions.TopLeft;
        }
        set
        {
            if (_textMeshPro != null)
            {
                _textMeshPro.alignment = value;
            }
        }
    }

    public float fontSize
    {
        get
        {
            if (_textMeshPro != null)
            {
                return _textMeshPro.fontSize;
            }
            return 0f;
        }
        set
        {
            if (_textMeshPro != null)
            {
                _textMeshPro.fontSize = value;                
            }
        }
    }

    public float fontScale
    {
        get
        {
            if (_textMeshPro != null)
            {
                return _textMeshPro.fontScale;
            }
            return 0f;
        }
    }

    public bool isAutoFitting
    {
        get
        {
            if (_textMeshPro != null)
            {
                return _textMeshPro.textContainer.isAutoFitting;
            }
            return false;
        }
        set
        {
            if (_textMeshPro != null)
            {
                _textMeshPro.textContainer.isAutoFitting = value;
            }
        }
    }

    public float width
    {
        get
        {
            if (_textMeshPro != null)
            {
                return _textMeshPro.textContainer.width;
            }
            return 0f;
        }
        set
        {
            if (_textMeshPro != null)
            {
                _textMeshPro.textContainer.width = value;
            }
        }
    }

    public float height
    {
        get
        {
            if (_textMeshPro != null)
            {
                return _textMeshPro.textContainer.height;
            }
            return 0f;
        }
        set
        {
            if (_textMeshPro != null)
            {
                _textMeshPro.textContainer.height = value;
            }
        }
    }

    //----------------------------------------------------------
    //      METHODS
    //----------------------------------------------------------
    public virtual void replaceCharacter(string oldValue, string newValue)
    {
        if (_textMeshPro != null)
        {
            // Replaces every occurrence in the current text; String.Replace throws when oldValue
            // is null or empty.
            _textMeshPro.text = _textMeshPro.text.Replace(oldValue, newValue);
        }
    }

    //----------------------------------------------------------
    //      DISPLAY
    //----------------------------------------------------------
    protected override void _applyColor()
    {
        if(_textMeshPro != null)
        {
            // Alpha combines this element with its direct parent only. Example: alpha 0.5 under a
            // parent at 0.8 writes 0.4 into _color.a, overwriting the stored alpha, before the
            // color is assigned.
            float nParentAlpha = this.alpha;

            if (parent != null)
            {
                nParentAlpha *= parent.alpha;
            }
            _color.a = nParentAlpha;
            _textMeshPro.color = _color;                        
        }
    }

    public void setWordWrap(bool pBool)
    {
        _textMeshPro.enableWordWrapping = pBool;
    }

    public float getMeshWidth(string text)
    {
        // Requires a TextMeshPro; unlike the properties, this method and setWordWrap throw when
        // none was found.
        TMP_TextInfo info = _textMeshPro.GetTextInfo(text);
        float total = 0f;
        for (int i = 0; i < info.characterCount; i++)
        {
            // Sums each character's quad width from top-left to top-right, so the gaps between
            // characters are not counted. Example: three glyphs 10, 12 and 10 wide give 32.
            total += (info.characterInfo[i].topRight.x - info.characterInfo[i].topLeft.x);
        }
        return total;
    }

    public TextMeshPro textMeshPro
    {
        get { return _textMeshPro; }
    }
}
