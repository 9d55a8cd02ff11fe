/*
 * Shows a two-button choice, toddler or preschool, that stores a tools-per-round count and closes
 * into the next flow step. After the transition closes, update reveals the buttons one at a time,
 * and a voice-over chain then introduces each button with a highlight. Once the chain ends, an
 * idle timer periodically animates one button, and every fourth round replays the voice-over. A
 * click sets _closing, which halts the voice-over and idle countdowns, tweens the chosen button to
 * the centre and dispatches a flow event chosen by the saved mode.
 */
using UnityEngine;
using Spine;

using System.Collections.Generic;

public class ScreenTriviaSelection : ScreenBase
{
    private MenuButton _toddlerBtn;
    private MenuButton _preschoolBtn;
    /// <summary>
    /// Holds the button that played the previous idle animation; it is excluded from the next pick.
    /// </summary>
    private MenuButton _lastButtonIdled;

    private int _buttonAnimIntroIndex;
    /// <summary>
    /// Step in the voice-over chain: 0 is the opening clip VO_319, 1 the toddler clip, and 2 the
    /// preschool clip.
    /// </summary>
    private int _vehicleVOIndex;
    private int _idleAnimCounter;

    private float _buttonIntroTimer;
    private float _vehicleVOTimer;
    private float _idleTimer;
    private const float _VEHICLE_VO_FIRST_DELAY_TIME = .25f;
    private const float _VEHICLE_VO_DELAY_TIME = .7f;
    private const float _BUTTON_INTRO_DELAY = .3f;
    private const float _BUTTON_IDLE_TIME = 5f;

    private bool _closing;
    private bool _isIntroVOPlaying;

    public ScreenTriviaSelection(SCREEN pId, Transform pParent, Camera pCamera)
        : base(pId, pParent, pCamera)
    {
        _buttonIntroTimer = 0f;
        _buttonAnimIntroIndex = 0;
        _vehicleVOIndex = 0;
        _vehicleVOTimer = 0f;

        _idleTimer = 0f;
        _idleAnimCounter = 0;

        _isIntroVOPlaying = true;
    }

    protected override void _buildScreen()
    {
        _elementManager.addElement(new Element(new ElementProp
        {
            sprite = Manifest.Sprite.lt_bg_blue,
            z = 5
        }));

        _toddlerBtn = _elementManager.addElement(new MenuButton(_tween, _camera, "toddler", -135f, 0f, 0f, 0f, 0f, 0f, 1.1f));
        _toddlerBtn.dispatcher.addEventListener(EVENT.CLICK, _onToddlerClicked);
        // Both buttons start hidden and disabled. Update shows them after the transition closes,
        // and enabling waits until both are shown.
        _toddlerBtn.disable();
        _toddlerBtn.visible = false;

        _preschoolBtn = _elementManager.addElement(new MenuButton(_tween, _camera, "preschool", 135f, 0f, 0f, 0f, 0f, 0f, 1.1f));
        _preschoolBtn.dispatcher.addEventListener(EVENT.CLICK, _onPreschoolClicked);
        _preschoolBtn.disable();
        _preschoolBtn.visible = false;
    }

    public override void dispose()
    {
        base.dispose();
        _toddlerBtn = null;
        _preschoolBtn = null;
        _lastButtonIdled = null;
    }

    protected override void _addEventListeners()
    {
        base._addEventListeners();

        SoltaRa.instance.dispatcher.addEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);
    }

    protected override void _removeEventListeners()
    {
        SoltaRa.instance.dispatcher.removeEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);

        base._removeEventListeners();
    }

    private void _onTransitionClosed(WMEvent pEvent)
    {
        // Arms the reveal sequence in update; no button appears until this event arrives.
        _buttonIntroTimer = _BUTTON_INTRO_DELAY;
    }

    protected override void _closeScreen()
    {
        _toddlerBtn.disable();
        _preschoolBtn.disable();
        // Closes at once with both buttons disabled; the button exit animation belongs to
        // _startModeSelect, not to this path.
        _onCloseComplete();
    }

    public override void update(float dt)
    {
        base.update(dt);

        // Reveal sequence with 0.3 s per step. Step 0 shows the toddler button and rearms the
        // timer. About 0.3 s later, step 1 shows the preschool button, enables both buttons and
        // starts the voice-over. Step 1 does not rearm the timer, so the sequence stops there.
        if (_buttonIntroTimer > 0f)
        {
            _buttonIntroTimer -= dt;
            if (_buttonIntroTimer <= 0f)
            {
                MenuButton button;
                int direction = 0;
                bool shouldTienWiggle = true;

                switch (_buttonAnimIntroIndex)
                {
                    case 0:
                    default: button = _toddlerBtn; direction = 0; _buttonIntroTimer = _BUTTON_INTRO_DELAY; break;
                    case 1: button = _preschoolBtn; direction = 1;
                        _toddlerBtn.enable(); _preschoolBtn.enable();
                        _startMenuVO();
                        break;
                }

                button.visible = true;
                button.doIntroAnimation(direction, shouldTienWiggle);
                _buttonAnimIntroIndex++;
            }
        }

        // Counts down the gap between voice-over clips. It is skipped once closing starts or after
        // the chain has ended.
        if (_vehicleVOTimer > 0f && _isIntroVOPlaying && !_closing)
        {
            _vehicleVOTimer -= dt;
            if (_vehicleVOTimer <= 0f)
            {
                switch (_vehicleVOIndex)
                {
                    // The timer values come from _queueVehicleVO: 0.25 s after the opening clip
                    // for step 1, and 0.7 s after the toddler clip for step 2. Each clip's
                    // onComplete queues the next step.
                    case 1:
                        _toddlerBtn.z = -.2f;
                        _toddlerBtn.setAnimation(0, "highlight_on", 1f, false, true);
                        _toddlerBtn.addAnimation(0, "highlight_off", false, 0f);
                        _toddlerBtn.setAnimation(1, "idle_wiggle", 1f, false, true);
                        SoltaRa.instance.sound.playClip("Sound/vo/VO_320", 1f, true, false, false, 1f).onComplete(_queueVehicleVO);
                        break;
                    case 2:
                        _toddlerBtn.z = -.1f;
                        // The highlighted button gets z -.2 and the other button -.1, so the lower
                        // z moves to whichever button is currently being introduced.
                        _preschoolBtn.z = -.2f;
                        _preschoolBtn.setAnimation(0, "highlight_on", 1f, false, true);
                        _preschoolBtn.addAnimation(0, "highlight_off", false, 0f);
                        _preschoolBtn.setAnimation(1, "idle_wiggle", 1f, false, true);
                        SoltaRa.instance.sound.playClip("Sound/vo/VO_321", 1f, true, false, false, 1f).onComplete(_queueVehicleVO);
                        break;
                    default: break;
                }
            }
        }
        else if (_idleTimer > 0f && !_closing)
        {
            _idleTimer -= dt;
            if (_idleTimer <= 0f)
            {
                _triggerIdleAnimation();
            }
        }
    }

    private void _startMenuVO()
    {
        // Ignored once a button has been chosen, so an idle replay cannot restart the voice-over
        // during the exit.
        if (_closing)
        {
            return;
        }

        _isIntroVOPlaying = true;
        _vehicleVOIndex = 0;

        SoltaRa.instance.sound.playClip("Sound/vo/VO_319", 1f, true, false, false, 1f).onComplete(_queueVehicleVO);
    }

    private void _queueVehicleVO()
    {
        // Advances the step 0→1→2 with delays of 0.25 s and then 0.7 s. On the call that follows
        // step 2's clip, the chain ends and the 5 s idle countdown starts.
        if (_vehicleVOIndex < 2)
        {
            _vehicleVOIndex++;
            _vehicleVOTimer = (_vehicleVOIndex == 1) ? _VEHICLE_VO_FIRST_DELAY_TIME : _VEHICLE_VO_DELAY_TIME;
        }
        else
        {
            _isIntroVOPlaying = false;
            _idleTimer = _BUTTON_IDLE_TIME;
        }
    }

    private void _triggerIdleAnimation()
    {
        _idleAnimCounter++;

        // Triggers 1 to 3 animate a button and rearm the 5 s timer. Trigger 4 resets the counter
        // and replays the voice-over, whose end rearms the idle timer instead.
        switch (_idleAnimCounter)
        {
            //Play VO
            case 4: _idleAnimCounter = 0; _startMenuVO(); break;
            default:

                //Play anim
                List<MenuButton> buttonList = new List<MenuButton>();
                buttonList.Add(_toddlerBtn);
                buttonList.Add(_preschoolBtn);
                // On the first call _lastButtonIdled is null, nothing is removed, and the pick
                // ranges over 0 to 1. After that the list holds one button and the range is 0 to
                // 0, so the picks alternate between the buttons.
                buttonList.Remove(_lastButtonIdled);

                _lastButtonIdled = buttonList[SoltaRa.instance.random.getRandomInt(0, buttonList.Count - 1, string.Empty)];

                string idleAnim = (SoltaRa.instance.random.getRandomInt(0, 1, string.Empty) == 0) ? "idle_spin" : "idle_wiggle";

                // Track 0 is cleared first so the idle move replaces any running highlight, and
                // plain idle is queued after it.
                _lastButtonIdled.clearTrack(0);
                _lastButtonIdled.setAnimation(0, idleAnim, 1f, false, true);
                _lastButtonIdled.addAnimation(0, "idle", false, 0f);

                buttonList.Clear();
                buttonList = null;

                _idleTimer = _BUTTON_IDLE_TIME;

                break;
        }
    }

    protected void _onToddlerClicked(WMEvent pEvent)
    {
        // Stops every clip, including any voice-over in progress, before speaking the chosen
        // button's clip.
        SoltaRa.instance.sound.stopAllClips();
        SoltaRa.instance.sound.playClip("Sound/vo/VO_320", 1f, true, false, false, 1f);

        // Toddler stores 3 tools per round; preschool stores 5.
        SoltaRa.instance.setInt(CLOUD.INT_TOOLS_PER_ROUND, 3);

        _startModeSelect(_toddlerBtn, _doScreenClose);
    }

    protected void _onPreschoolClicked(WMEvent pEvent)
    {
        SoltaRa.instance.sound.stopAllClips();
        SoltaRa.instance.sound.playClip("Sound/vo/VO_321", 1f, true, false, false, 1f);

        SoltaRa.instance.setInt(CLOUD.INT_TOOLS_PER_ROUND, 5);

        _startModeSelect(_preschoolBtn, _doScreenClose);
    }

    private void _doScreenClose()
    {
        // The saved mode string picks which close event goes out; any value other than FIX_IT_FAST
        // gives the trivia close.
        if (SoltaRa.instance.getString(CLOUD.TO_MODE) == "FIX_IT_FAST")
        {
            ConstantsEvent.dispatchFlowEvent(FLOW.FIX_IT_FAST_SELECTION_CLOSE);
        }
        else
        {
            ConstantsEvent.dispatchFlowEvent(FLOW.TRIVIA_SELECTION_CLOSE);
        }
    }

    protected void _startModeSelect(MenuButton pSelectedBtn, System.Action pCallback)
    {
        // Only the first selection proceeds; later clicks return here.
        if (_closing)
        {
            return;
        }

        _closing = true;

        pSelectedBtn.pos.z = -.2f;

        _toddlerBtn.disable();
        _preschoolBtn.disable();

        // Reuses the 0.25 s voice-over delay constant as the pause before the buttons move, while
        // the SFX below plays right away.
        _tween.timer(_VEHICLE_VO_FIRST_DELAY_TIME, 0.0f).onComplete(delegate
        {
            _tweenOutButtons(pSelectedBtn, pCallback);
        });

        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_01", 1.0f, true, false, false, 1f);
    }

    protected void _tweenOutButtons(MenuButton pSelectedBtn, System.Action pCallback)
    {
        // Each unselected button rocks out toward its own side: the toddler button to the left,
        // the preschool button to the right.
        if (pSelectedBtn != _toddlerBtn)
        {
            _toddlerBtn.rockOut(TWEEN_DIR.LEFT);
        }

        if (pSelectedBtn != _preschoolBtn)
        {
            _preschoolBtn.rockOut(TWEEN_DIR.RIGHT);
        }

        // The selected button moves to the centre (0, 0) at scale 1.25 over 0.3 s. A further 1 s
        // timer then runs before the callback dispatches the close event.
        _tween.tween(pSelectedBtn, _BUTTON_INTRO_DELAY,
            new Dictionary<string, float>
			{
				{ "x", 0.0f },
				{ "y", 0.0f },
                { "scale", 1.25f },
			},
            true, EASE.OUT, .4f, "cntrBtn").onComplete(delegate
            {_tween.timer(1f, 0.0f).onComplete(pCallback);});
    }

    protected override bool _clearButtonInput()
    {
        // Returns true only while the screen is OPEN; every other state returns false.
        switch (state)
        {
            case SCREEN_STATE.OPEN:
                return true;
        }
        return false;
    }

    protected override bool _clearInput()
    {
        // Same rule as _clearButtonInput, applied to general input.
        switch (state)
        {
            case SCREEN_STATE.OPEN:
                return true;
        }
        return false;
    }
}
