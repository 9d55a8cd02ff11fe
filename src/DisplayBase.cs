/*
 * Screen displays that redraw from values held by SoltaRa whenever an UPDATE_DISPLAY event names
 * their key. DisplayBase subscribes to the dispatcher, compares the event's int "value" with the
 * CLOUD key returned by the subclass's _updateValue, and calls _refresh on a match unless doLock
 * has been called. DisplayLoader turns a float progress into the width of a bar, DisplayScore
 * writes an int score as text, and DisplayStarBar switches stars on or off with bounce tweens.
 */
using UnityEngine;
using Manifest;
using TMPro;

/***
 * Score and load value GUI
 */

public class DisplayBase : Element
{
	protected bool _locked;
	protected WMTweener _tween;

	public DisplayBase (WMTweener tween, ElementProp pProp):base (pProp)
	{
		_locked = false;
		_tween = tween;
		// _refresh is virtual, so this runs the subclass override before the subclass constructor
		// body has set its fields; that is why each override checks its elements for null.
		_refresh ();
	}

	override public void dispose()
	{
		_tween = null;
		base.dispose();
	}

	virtual protected CLOUD _updateValue() {
		return CLOUD.INT_SCORE;
	}

	override protected void _addEventListeners ()
	{
		base._addEventListeners ();
        SoltaRa.instance.dispatcher.addEventListener (EVENT.UPDATE_DISPLAY, _onEventUpdateDisplay);
	}

	override protected void _removeEventListeners ()
	{
		base._removeEventListeners ();
        SoltaRa.instance.dispatcher.removeEventListener (EVENT.UPDATE_DISPLAY, _onEventUpdateDisplay);
	}

	protected void _onEventUpdateDisplay (WMEvent pEvent)
	{
        if (_locked) {
            return;
        }
        // Example: a DisplayLoader ignores an event whose value is (int)CLOUD.INT_SCORE and
        // refreshes on (int)CLOUD.FLOAT_LOAD_PROGRESS.
        if (pEvent.data.getInt ("value") == (int)_updateValue()) {
			_refresh ();
		}
	}
		
	//Abstract
	virtual protected void _refresh(){}


	public void doLock()
	{
		_locked = true;
	}

	public void doUnlock()
	{
		_locked = false;
	}

}

/**
 * Display load progress as a bar.
 */
public class DisplayLoader : DisplayBase
{
	protected Element _bar;
	protected Element _loadBG;
	protected Element _loadOverlay;
	private float _progress;

	private const float _BAR_WIDTH = 260;
    private const float _BAR_WIDTH_ACTUAL = 6;
	private const float _BAR_HEIGHT = 41;
	private float _barScaleMax = 14;

	public DisplayLoader(WMTweener pTween, float pX, float pY):base(pTween, new ElementProp{x=pX, y=pY, z = -2}) {

        _root.layer = LayerMask.NameToLayer("UI");


		this._progress = 0.0f;
		// 260 / 6, about 43.33, replaces the field's initial 14; it is the largest scaleX the fill
		// may reach.
		this._barScaleMax = _BAR_WIDTH/_BAR_WIDTH_ACTUAL;

        this._loadBG = addElement (new Element (new ElementProp{sprite = Manifest.Sprite.loader_bg}));
        this._bar = addElement (new Element (new ElementProp{sprite = Manifest.Sprite.loader_fill, scaleX = 0, x = -130, y = -10, z = -1}));
		this._loadOverlay = addElement (new Element (new ElementProp{sprite = Manifest.Sprite.loader_top, scale = 1.0f, z = -2}));

        
    }

	override public void dispose()
	{
		base.dispose();
		this._bar = null;
		this._loadOverlay = null;
		this._loadBG = null;
	}

	override public void update(float dt)
	{
		base.update(dt);
	}

	override protected CLOUD _updateValue() {
		return CLOUD.FLOAT_LOAD_PROGRESS;
	}

	override protected void _refresh ()
	{
		this._progress = SoltaRa.instance.getFloat (this._updateValue ());
		if (this._bar != null)
		{
			// A progress of 300 or more fills the bar; for example, 150 gives scaleX 21.67, half
			// of the maximum.
			this._bar.scaleX = Mathf.Min ((this._progress / 300.0f) * this._barScaleMax, this._barScaleMax);
			// Shifts x left by half the width lost to scaling, so x minus scaleX times 3 stays at
			// -130: at 150 progress x is (21.67 - 43.33) * 3 = -65, and at 0 it is -130, the
			// starting x.
			this._bar.x = ((this._bar.scaleX - this._barScaleMax) * _BAR_WIDTH_ACTUAL) * 0.5f;
		}
	}
}

/**
 * Display current progress of whole SCORE.
 */
public class DisplayScore : DisplayBase
{
	private TextBase _textNum;
	private float _score;
    private float _scale;

    public DisplayScore (WMTweener pTween, float pX, float pY):base(pTween, new ElementProp{x=pX, y=pY})
    {
        _root.layer = LayerMask.NameToLayer("UI");

        _score = SoltaRa.instance.getInt(_updateValue());

		_textNum = addElement(new TextBase(new TextBaseProp{text = _score.ToString(), fontSize = 200, anchor = TextContainerAnchors.Left, alignment = TextAlignmentOptions.Left, font = "Prefabs/Fonts/Basic", x = 5 }));
        _textNum.scale = 1.0f;
        _refresh();
	}

	override public void dispose()
	{
		_textNum = null;
		base.dispose();
	}

	protected override void _refresh()
	{
		_score = SoltaRa.instance.getInt(_updateValue());
		if (_textNum != null) {
			_textNum.text = _score.ToString ();
		}
    }

	override protected CLOUD _updateValue() {
		return CLOUD.INT_SCORE;
	}
}

/**
 * Display Score progress as star bars.
 */
public partial class DisplayStarBar : DisplayBase
{
	private int _score;
    private Star[] _stars;
    private const float _SPACING = 50.5f;

    override public void dispose()
    {
        _stars = null;
        base.dispose();
    }

	protected override void _refresh()
	{
		if (_stars == null)
        {
            return;
        }

		// The score is capped at the number of stars; with 5 stars and a score of 3, indices 0 to
		// 2 are switched on and 3 and 4 off.
		_score = Mathf.Min (SoltaRa.instance.getInt(_updateValue()), _stars.Length);
		for (var i = 0; i < _stars.Length; i++) 
		{
			if (i <= _score - 1)
			{
				if (!_stars [i].flagOn) {
					_stars[i].toggleOn();
					WMTweenUtils.easeBounceIn (_stars[i], _tween, true, 0.0f, 1.0f);
				}
			}
			else
			{
				if (_stars [i].flagOn)
				{
					// toggleOff runs only when the out tween completes, so flagOn stays true while
					// the star animates out.
					WMTweenUtils.easeBounceOut(_stars[i], _tween, true, 0.0f, false).onComplete(_stars[i].toggleOff);
				}
			}
		}
	}

	override protected CLOUD _updateValue() {
		return CLOUD.INT_SCORE;
	}

	public void show()
	{
		visible = true;
		WMTweenUtils.easeBounceIn (this, _tween, true, 0.0f, 0.9f);
	}

	public void hide()
	{
		visible = false;
	}
}
