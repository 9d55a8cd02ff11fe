/*
 * Shows the saved trophies on a horizontally draggable tray under a garage lamp. When the
 * transition closes, the shelves play their intro; introTrophies slides the tray in and
 * enterLightFixture drops the lamp, and both are public. If the new-trophy flag is set, the last
 * trophy in the saved list starts invisible, bounces in after the tray arrives, and the flag is
 * then cleared. Dragging stays off until the tray slide, or that bounce, has finished.
 */
using UnityEngine;
using Spine;

using System.Collections.Generic;

public class ScreenTrophies : ScreenBase
{
    private TrophyShelves _shelvesSpine;
    private TrophyTray _trophyTray;
    private Trophy[] _trophies;
    private Element _lamp;
    private Element _lampLight;
    private Element _lampHighlight;

    /// <summary>
    /// Kept as fields and refilled on each drag move for the screen-to-world conversion.
    /// </summary>
    private WMPoint _workPoint1;
    private WMPoint _workPoint2;

    /// <summary>
    /// Stays false until the tray intro, and any new-trophy bounce, ends. While it is false,
    /// _onEventInput skips even the base handler.
    /// </summary>
    private bool _canDrag;
    private bool _introNewTrophy;

    public const float _TROPHY_SPACING = 250;
    private const float _LAMP_HEIGHT = -175;

    public ScreenTrophies(SCREEN pId, Transform pParent, Camera pCamera)
        : base(pId, pParent, pCamera)
    { }

    protected override void _buildScreen()
    {
        _canDrag = false;
        _introNewTrophy = SoltaRa.instance.getBool(CLOUD.BOOL_NEW_TROPHY);

        _workPoint1 = new WMPoint(0f, 0f, 0f);
        _workPoint2 = new WMPoint(0f, 0f, 0f);
        // The array is sized to the saved trophy count, and each slot is filled in list order
        // below.
        _trophies = new Trophy[SaveData.savedGame.trophyData.Count];

        _elementManager.addElement(new Element(new ElementProp
        {
            sprite = Manifest.Sprite.garage_bg,
            z = 1,
            scale = .5f,
        }));

        _shelvesSpine = _elementManager.addElement(new TrophyShelves(this, -4f, 210f, 0f, .8f));

        _lamp = _elementManager.addElement(new Element(new ElementProp
        {
            sprite = Manifest.Sprite.garage_light,
            y = _LAMP_HEIGHT,
        }));

        _lampLight = _lamp.addElement(new Element(new ElementProp
        {
            sprite = Manifest.Sprite.garage_lightbg,
            x = -2f,
            y = 225f,
            z = .2f,
            alpha = 0f,
            scale = 4.7f,
        }));

        _lampHighlight = _lamp.addElement(new Element(new ElementProp
        {
            sprite = Manifest.Sprite.garage_lighting_top,
            x = -2f,
            y = 225f,
            z = .1f,
            alpha = 0f,
            scale = 2.3f,
        }));

        // The lamp and its two light children stay hidden until enterLightFixture runs, and both
        // lights also start at alpha 0.
        _lamp.visible = false;

        //Grab trophy data
        _trophyTray = _elementManager.addElement<TrophyTray>(new TrophyTray(new ElementProp
        {
            y = 155f,
        }));

        int lastTopIndex = SaveData.savedGame.trophyData.Count - 1;
        int i = 0;
        foreach(TrophyData td in SaveData.savedGame.trophyData)
	    {
            // The last trophy sits at x 0 and each earlier one 250 further left. For example, with
            // 3 trophies the x values are -500, -250 and 0.
            _trophies[i] = _trophyTray.addElement(new Trophy(td.top, td.mid, td.bottom, td.color, -(_TROPHY_SPACING * (lastTopIndex - i)), 15f, -.5f));
            _trophies[i].scale = .9f;
            i++;
	    }

        if (_introNewTrophy)
        {
            // The newest trophy is the last entry. It is hidden here and bounced in by
            // _onFinishIntroTray.
            _trophies[_trophies.Length - 1].alpha = 0f;
        }
             
        _trophyTray.visible = false;
    }

    public override void dispose()
    {
        base.dispose();
        _shelvesSpine = null;
        _trophyTray = null;

        _workPoint1 = null;
        _workPoint2 = null;
        _trophies = null;

        _lamp = null;
        _lampLight = null;
        _lampHighlight = null;
    }

    private void _onTransitionClosed(WMEvent pEvent)
    {
        _shelvesSpine.setAnimation(0, "intro", 1f, false, true);
    }

    public void introTrophies()
    {
        // Starts the tray 3000 to the right and eases it to x 0 over 2 s before the finish handler
        // runs.
        _trophyTray.x = 3000f;
        _trophyTray.visible = true;

        _tween.tween(_trophyTray, 2f, new Dictionary<string, float> { { "x", 0 } }, true, EASE.IN_OUT).onComplete(_onFinishIntroTray);
    }

    private void _onFinishIntroTray()
    {
        if (_introNewTrophy)
        {
            // Flashes the lamp highlight up to .5 and back to 0 while the new trophy bounces in.
            // Clearing the flag and enabling drag wait for the bounce to complete.
            _tween.tween(_lampHighlight, .3f, new Dictionary<string, float> { { "alpha", .5f } }, true, EASE.OUT);
            _tween.tween(_lampHighlight, .2f, new Dictionary<string, float> { { "alpha", 0f } }, false, EASE.OUT, .2f);

            WMTweenUtils.easeBounceIn(_trophies[_trophies.Length - 1], _tween, true).onComplete(() =>
            {
                SoltaRa.instance.setBool(CLOUD.BOOL_NEW_TROPHY, false);
                _canDrag = true;
            });
        }
        else
        {
           _canDrag = true;
        }
    }

    public void enterLightFixture()
    {
        // Drops the lamp from y -1500 to its rest height of -175 over 1 s, and fades the light
        // glow up to .3.
        _lamp.y = -1500f;
        _lamp.visible = true;
        _tween.tween(_lamp, 1f, new Dictionary<string, float> { { "y", _LAMP_HEIGHT } }, true, EASE.IN_OUT);
        _tween.tween(_lampLight, .4f, new Dictionary<string, float> { { "alpha", .3f } }, true, EASE.OUT, .85f);
    }

    protected override void _onEventInput(INPUT_TYPE pInput, INPUT_PHASE pPhase, WMPointer pPointer)
    {
        if (_canDrag)
        {
            base._onEventInput(pInput, pPhase, pPointer);

            switch (pInput)
            {
                case INPUT_TYPE.MOUSE:
                    switch (pPhase)
                    {
                        case INPUT_PHASE.MOVE:

                            if (pPointer.down)
                            {
                                // Both pointer positions go through the camera into world space,
                                // and only the x difference moves the tray. For example, a move
                                // from world x 100 to 130 adds 30.
                                _workPoint1.toVector3(_camera.ScreenToWorldPoint(new Vector3(pPointer.currentPos.x, pPointer.currentPos.y, pPointer.currentPos.z)));
                                _workPoint2.toVector3(_camera.ScreenToWorldPoint(new Vector3(pPointer.lastPosition.x, pPointer.lastPosition.y, pPointer.lastPosition.z)));

                                _trophyTray.addPosition(_workPoint1.x - _workPoint2.x, 0);

                                // A drag fades out any visible highlight, unless the lamp light is
                                // still tweening.
                                if (_lampHighlight.alpha > 0f && _tween.hasTween(_lampLight) == false)
                                {
                                    _tween.tween(_lampHighlight, .2f, new Dictionary<string, float> { { "alpha", 0f } }, true, EASE.OUT);
                                }
                            }
                            break;
                        case INPUT_PHASE.UP:
                            // On release, movement is handed over to the tray's own velocity
                            // handling.
                            _trophyTray.applyVelocity();
                            break;
                    }
                    break;
            }
        }
    }

    protected override void _addEventListeners()
    {
        base._addEventListeners();

        SoltaRa.instance.dispatcher.addEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);
    }

    protected override void _removeEventListeners()
    {
        base._removeEventListeners();

        SoltaRa.instance.dispatcher.removeEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);
    }

    protected override bool _clearInput()
    {
        switch (state)
        {
            case SCREEN_STATE.OPEN:
                return true;
        }
        return false;
    }
}
