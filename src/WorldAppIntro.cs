/*
 * Builds the app intro scene: a blueprint backdrop, a workbench truck and five tool characters all
 * idling, after which it lowers music volume and announces START_WORLD. When the screen transition
 * closes, the hammer plays its VO_001 animation with the matching voice clip. One second after
 * that animation completes, APP_INTRO_CLOSE is dispatched, guarded by _closing so it goes out
 * once.
 */
using UnityEngine;


public class WorldAppIntro : World
{
    private SpineAnimatedElement _hammerChar;
    private SpineAnimatedElement _crescentWrenchChar;
    private SpineAnimatedElement _measuringTapeChar;
    private SpineAnimatedElement _flatHeadScrewdriverChar;
    private SpineAnimatedElement _drillCharacter;
    /// <summary>
    /// Set when APP_INTRO_CLOSE is dispatched, so later completions of VO_001 do not send it again.
    /// </summary>
    private bool _closing;

    public WorldAppIntro() : base()
    {}

    public override void dispose()
	{
        // The intro voice clip is stopped before the base dispose tears down the managers and
        // cameras.
        SoltaRa.instance.sound.stopClip("Sound/vo/VO_001");
        base.dispose();

        _hammerChar = null;
        _crescentWrenchChar = null;
        _measuringTapeChar = null;
        _flatHeadScrewdriverChar = null;
        _drillCharacter = null;
        _closing = false; 
	}

	/// <summary>
	/// Overrides without calling base, so music is not stopped here. Instead it sets the music
	/// volume to 0.25, sets _loadComplete and dispatches START_WORLD itself. It runs from the World
	/// constructor.
	/// </summary>
	protected override void _initWorld()
	{
        //Blue blueprint
        _elementManagerBack.addElement(new Element(new ElementProp() 
        {
            sprite = Manifest.Sprite.lt_blue_blueprint,
        }));

        _elementManagerBack.addElement(new Element(new ElementProp() 
        { 
            sprite = Manifest.Sprite.workbench_truck, x = 0, y = 250, z = -1f, scale = 1.5f
        }));

        // Character x positions are fractions of STAGE_CENTER_X. For example, the wrench sits at
        // -STAGE_CENTER_X / 1.6 and the drill at STAGE_CENTER_X / 1.8.
        _crescentWrenchChar = _elementManagerBack.addElement<SpineAnimatedElement>(new SpineAnimatedElement(new ElementProp()
        {
            asset = "Prefabs/Characters/CrescentWrenchCharacter",
            x = -ConstantsApp.STAGE_CENTER_X / 1.6f,
            y = 150f,
            z = -1f,
            scale = .5f,
        }));

        _measuringTapeChar = _elementManagerBack.addElement<SpineAnimatedElement>(new SpineAnimatedElement(new ElementProp()
        {
            asset = "Prefabs/Characters/MeasuringTapeCharacter",
            x = ConstantsApp.STAGE_CENTER_X / 4f,
            y = 150f,
            z = -2f,
            scale = .5f,
        }));

        _drillCharacter = _elementManagerBack.addElement<SpineAnimatedElement>(new SpineAnimatedElement(new ElementProp()
        {
            asset = "Prefabs/Characters/DrillCharacter",
            x = ConstantsApp.STAGE_CENTER_X / 1.8f,
            y = 150f,
            z = -1f,
            scale = .5f,
        }));

        // The negative scaleX mirrors the flathead horizontally while keeping its 0.5 size.
        _flatHeadScrewdriverChar = _elementManagerBack.addElement<SpineAnimatedElement>(new SpineAnimatedElement(new ElementProp()
        {
            asset = "Prefabs/Characters/FlatheadCharacter",
            x = -ConstantsApp.STAGE_CENTER_X / 2.6f,
            y = 150f,
            z = -1f,
            scaleX = -.5f,
            scaleY = .5f,
            scaleZ = .5f,
        }));

        // Created as a HammerCharacter that receives this world, but stored in a
        // SpineAnimatedElement field.
        _hammerChar = _elementManagerBack.addElement<HammerCharacter>(new HammerCharacter(this, -ConstantsApp.STAGE_CENTER_X / 8f, 200f, -3f, .575f));

        _hammerChar.animationComplete += _onHammerAnimComplete;

        _crescentWrenchChar.setAnimation(0, "idle", 1.0f, true, true);
        _measuringTapeChar.setAnimation(0, "idle", 1.0f, true, true);
        _drillCharacter.setAnimation(0, "idle", 1.0f, true, true);
        _flatHeadScrewdriverChar.setAnimation(0, "idle", 1.0f, true, true);
        _hammerChar.setAnimation(0, "idle", 1.0f, true, true);

        SoltaRa.instance.sound.musicVolume = 0.25f;

		_loadComplete = true;

        ConstantsEvent.dispatchFlowEvent(FLOW.START_WORLD);
	}

    protected override void _addEventListeners()
    {
        base._addEventListeners();

        // Subscribed through the base constructor's virtual call, so this handler is active as
        // soon as the world is built.
        SoltaRa.instance.dispatcher.addEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);
    }	

    protected override void _removeEventListeners()
    {
        SoltaRa.instance.dispatcher.removeEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);

        base._removeEventListeners();
    }	

    private void _onTransitionClosed(WMEvent pEvent)
    {
        _hammerChar.setAnimation(0, "VO_001", 1f, false, true);
        // Idle is queued after VO_001 so the hammer goes back to idling when its line ends.
        _hammerChar.addAnimation(0, "idle", true, 0f);
        SoltaRa.instance.sound.playClip("Sound/vo/VO_001", 1f, true, false, false, 1f);
    }

    private void _onHammerAnimComplete(Spine.TrackEntry t)
    {
        switch (t.animation.name)
        {
            case "VO_001":
                // Waits 1 s after the VO_001 animation ends before leaving the intro.
                _tween.timer(1f, 0f).onComplete(delegate
                {
                    if (_closing == false)
                    {
                        _closing = true;
                        ConstantsEvent.dispatchFlowEvent(FLOW.APP_INTRO_CLOSE);
                    }
                });
            break;
        }
    }
}
