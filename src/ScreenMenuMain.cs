/*
 * Runs the main menu of four mode buttons: after the screen transition closes, update reveals the
 * buttons one at a time, then a voice-over sequence highlights each in turn, then a repeating idle
 * cycle animates them. Countdown fields drive all of this from update, and the completion
 * callbacks of sound clips move the voice-over forward through _queueModeVO. A click on a button
 * cuts the voice-over and disables input. It then tweens the other buttons away and the chosen one
 * to the centre, and after a delay runs a callback that stores the mode and asks the flow to close
 * the menu. When the close completes, _onCloseComplete turns the stored mode into the matching
 * flow event.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class ScreenMenuMain : ScreenBase {
  
  //=============================================================================
  // PROPERTIES
  //=============================================================================

  // elements
  private MenuButton _freeplayBtn;
  private MenuButton _fixItBtn;
  private MenuButton _toolTriviaBtn;
  private MenuButton _blueprintsBtn;

  /// <summary>
  /// Button that got the most recent idle animation; _triggerIdleAnimation leaves it out of the
  /// next pick so the same button is not chosen twice in a row. It is null until the first idle
  /// pick.
  /// </summary>
  private MenuButton _lastButtonIdled;

  // timers
  private float _buttonIntroTimer;
  /// <summary>
  /// Countdowns in seconds, reduced by dt in update; each step fires on the frame its value goes
  /// from above zero to zero or below, and a value of zero or less means the countdown is off.
  /// </summary>
  private float _modeVOTimer;
  private float _idleTimer;

  /// <summary>
  /// Next button to reveal in the intro, 0 to 3; it reaches 4 once all four are shown.
  /// </summary>
  private int _buttonAnimIntroIndex;
  /// <summary>
  /// Voice-over step: 0 while the opening clip plays, 1 to 4 for the per-button highlight clips.
  /// </summary>
  private int _modeVOIndex;
  /// <summary>
  /// Counts idle ticks; the fourth tick replays the whole menu voice-over and resets this to 0.
  /// </summary>
  private int _idleAnimCounter;

  /// <summary>
  /// True while the highlight sequence runs; update only counts _modeVOTimer down while this is
  /// set, and a button click clears it to cut the sequence.
  /// </summary>
  private bool _isIntroVOPlaying;

  /// <summary>
  /// With these values, the first highlight starts 0.25 s after the opening clip ends and each
  /// later one starts 0.7 s after the previous clip ends; buttons appear 0.3 s apart, and an idle
  /// animation fires every 5 s.
  /// </summary>
  private const float _MODE_VO_FIRST_DELAY_TIME = 0.25f;
  private const float _MODE_VO_DELAY_TIME = 0.7f;
  private const float _BUTTON_INTRO_DELAY = 0.3f;
  private const float _BUTTON_IDLE_TIME = 5f;

  /// <summary>
  /// Mode chosen by a click, set inside the selection callback and read by _onCloseComplete.
  /// </summary>
  private MENU_TYPE _selectedMenu;
  /// <summary>
  /// Set by the first accepted click in _startModeSelect so that later clicks are ignored; this
  /// class never sets it back to false.
  /// </summary>
  private bool _closing;
  
  //=============================================================================
  // CONSTRUCTOR AND INIT
  //=============================================================================
  public ScreenMenuMain(SCREEN pId, Transform pParent, Camera pCamera) : 
    base(pId, pParent, pCamera) {
      // All timers start off, so nothing animates until TRANSITION_CLOSED arms the intro timer.
      _buttonIntroTimer = 0;
      _buttonAnimIntroIndex = 0;
      _modeVOIndex = 0;
      _modeVOTimer = 0;
      _idleTimer = 0;
      _idleAnimCounter = 0;
      // Starting this at true has no effect until _queueModeVO arms _modeVOTimer.
      _isIntroVOPlaying = true;
    }

  //=============================================================================
  // INCOMING EVENTS
  //=============================================================================
  protected override void _buildScreen() {
    // make blueprints button
    _blueprintsBtn = _elementManager.addElement<MenuButton>(new MenuButton(_tween, _camera, "blueprints", -135f, -85f, -0.1f));
    // The four buttons form a 2x2 grid: blueprints and tooltrivia on the left at x -135, freeplay
    // and fixitfast on the right at x 135. Each is hidden here and shown by the intro in update.
    _blueprintsBtn.setOverrideScale(1.1f, 1.1f, 1.1f);
    _blueprintsBtn.dispatcher.addEventListener(EVENT.CLICK, _onBlueprintsClicked);
    _blueprintsBtn.visible = false;

    // make freeplay button
    _freeplayBtn = _elementManager.addElement<MenuButton>(new MenuButton(_tween, _camera, "freeplay", 135f, -85f, -0.1f));
    _freeplayBtn.setOverrideScale(1.1f, 1.1f, 1.1f);
    _freeplayBtn.dispatcher.addEventListener(EVENT.CLICK, _onFreePlayClicked);
    _freeplayBtn.visible = false;

    // make tooltrivia button
    _toolTriviaBtn = _elementManager.addElement<MenuButton>(new MenuButton(_tween, _camera, "tooltrivia", -135f, 140f, -0.1f));
    _toolTriviaBtn.setOverrideScale(1.1f, 1.1f, 1.1f);
    _toolTriviaBtn.dispatcher.addEventListener(EVENT.CLICK, _onTriviaClicked);
    _toolTriviaBtn.visible = false;

    // make fixit fast button
    _fixItBtn = _elementManager.addElement<MenuButton>(new MenuButton(_tween, _camera, "fixitfast", 135f, 140f, -0.1f));
    _fixItBtn.setOverrideScale(1.1f, 1.1f, 1.1f);
    _fixItBtn.dispatcher.addEventListener(EVENT.CLICK, _onFixItFastClicked);
    _fixItBtn.visible = false;

    // Buttons stay disabled until _enableButtonsAndStartVO runs after the intro or after the
    // connect flow closes.
    _disableButtons();

  }

  //=============================================================================
  // DISPOSE
  //=============================================================================
  public override void dispose() {
    base.dispose();

    // The buttons were added through _elementManager; here only this screen's references are
    // dropped after the base dispose.
    _freeplayBtn = null;
    _fixItBtn = null;
    _toolTriviaBtn = null;
    _blueprintsBtn = null;
    _lastButtonIdled = null;

  }

  //=============================================================================
  // EVENT LISTENERS
  //=============================================================================
  protected override void _addEventListeners() {
    base._addEventListeners();


    // TRANSITION_CLOSED starts the button intro; CONNECT_CLOSE starts the voice-over and enables
    // the buttons for the case where the intro ended during the connect flow.
    SoltaRa.instance.dispatcher.addEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);
    SoltaRa.instance.dispatcher.addEventListener(EVENT.CONNECT_CLOSE, _onConnectClose);
  }

  protected override void _removeEventListeners() {
    base._removeEventListeners();

    SoltaRa.instance.dispatcher.removeEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);
    SoltaRa.instance.dispatcher.removeEventListener(EVENT.CONNECT_CLOSE, _onConnectClose);
  }

  private void _onTransitionClosed(WMEvent pEvent) {
    // Arms the intro, so the first button appears 0.3 s later.
    _buttonIntroTimer = _BUTTON_INTRO_DELAY;
  }
  
  //=============================================================================
  // ANIMATE IN/OUT
  //=============================================================================
  protected override void _closeScreen() {
    // There is no out animation: the buttons are disabled and the close completes at once.
    _disableButtons();
    _onCloseComplete();
  }

  protected override void _onCloseComplete() {
    // Turns the stored mode into its flow event before the base close completes; BLUEPRINTS, or a
    // value never set by a click, matches no case and dispatches nothing here.
    switch (_selectedMenu) {
      case MENU_TYPE.FREE_PLAY:
        ConstantsEvent.dispatchFlowEvent(FLOW.ENTER_FREE_PLAY);
        break;
      case MENU_TYPE.FIX_IT_FAST:
        ConstantsEvent.dispatchFlowEvent(FLOW.ENTER_FIX_IT_FAST);
        break;
      case MENU_TYPE.TOOL_TRIVIA:
        ConstantsEvent.dispatchFlowEvent(FLOW.ENTER_TOOL_TRIVIA);
        break;
    }

    base._onCloseComplete();
  }

  //=============================================================================
  // UPDATE
  //=============================================================================
  public override void update(float dt) {
    base.update(dt);

    // Intro reveal: each time the timer runs out, one more button appears and the timer is armed
    // again, so after TRANSITION_CLOSED the buttons show at 0.3, 0.6, 0.9 and 1.2 s.
    if (_buttonIntroTimer > 0) {
      _buttonIntroTimer -= dt;

      if (_buttonIntroTimer <= 0) {

        MenuButton tBtn;
        int tSide = 0;
        bool tSparkles = true;

        // Index 0 falls to the default case, which is blueprints; tSide follows the grid column, 0
        // for the left buttons and 1 for the right.
        switch (_buttonAnimIntroIndex) {
          default:
            tBtn = _blueprintsBtn;
            tSide = 0;
            break;
          case 1:
            tBtn = _freeplayBtn;
            tSide = 1;
            break;
          case 2:
            tBtn = _toolTriviaBtn;
            tSide = 0;
            break;
          case 3:
            tBtn = _fixItBtn;
            tSide = 1;
            break;
        }
        
        tBtn.visible = true;
        tBtn.doIntroAnimation(tSide, tSparkles);
        _buttonAnimIntroIndex++;

        // After index 3 the counter reaches 4 and the timer is not armed again; if
        // ScreenConnect.doingConnectFlow is set, the voice-over waits for CONNECT_CLOSE instead of
        // starting here.
        if (_buttonAnimIntroIndex <= 3) {
          _buttonIntroTimer = _BUTTON_INTRO_DELAY;
        } else if (!ScreenConnect.doingConnectFlow){
          
          // intro button animation complete, start VO
          _enableButtonsAndStartVO();
        }
      }
    }

    // Highlight step: the button brought forward to z -0.2 plays highlight_on then highlight_off
    // on track 0 and idle_wiggle on track 1. The previously highlighted button goes back to -0.1.
    // The mode's clip then plays, and its completion calls _queueModeVO for the next step. The
    // order is blueprints, freeplay, tooltrivia, fixitfast.
    if (_modeVOTimer > 0 && _isIntroVOPlaying) {
      _modeVOTimer -= dt;

      if (_modeVOTimer <= 0) {
        switch (_modeVOIndex) {
          case 1:
            _blueprintsBtn.z = -0.2f;
            _blueprintsBtn.setAnimation(0, "highlight_on", 1f, false, true);
            _blueprintsBtn.addAnimation(0, "highlight_off", false, 0f);
            _blueprintsBtn.setAnimation(1, "idle_wiggle", 1f, false, true);

            SoltaRa.instance.sound.playClip("Sound/vo/VO_006", 1f, true, false, false).onComplete(_queueModeVO);
            break;
        case 2:
            _blueprintsBtn.z = -0.1f;
            _freeplayBtn.z = -0.2f;
            _freeplayBtn.setAnimation(0, "highlight_on", 1f, false, true);
            _freeplayBtn.addAnimation(0, "highlight_off", false, 0f);
            _freeplayBtn.setAnimation(1, "idle_wiggle", 1f, false, true);

            SoltaRa.instance.sound.playClip("Sound/vo/VO_003", 1f, true, false, false).onComplete(_queueModeVO);
          break;
          case 3:
            _freeplayBtn.z = -0.1f;
            _toolTriviaBtn.z = -0.2f;
            _toolTriviaBtn.setAnimation(0, "highlight_on", 1f, false, true);
            _toolTriviaBtn.addAnimation(0, "highlight_off", false, 0f);
            _toolTriviaBtn.setAnimation(1, "idle_wiggle", 1f, false, true);

            SoltaRa.instance.sound.playClip("Sound/vo/VO_005", 1f, true, false, false).onComplete(_queueModeVO);
          break;
          case 4:
            _toolTriviaBtn.z = -0.1f;
            _fixItBtn.z = -0.2f;
            _fixItBtn.setAnimation(0, "highlight_on", 1f, false, true);
            _fixItBtn.addAnimation(0, "highlight_off", false, 0f);
            _fixItBtn.setAnimation(1, "idle_wiggle", 1f, false, true);

            SoltaRa.instance.sound.playClip("Sound/vo/VO_004", 1f, true, false, false).onComplete(_queueModeVO);
          break;
        }
      }
    } else if (_idleTimer > 0) {
      // The idle countdown only runs on frames where the highlight countdown above is not active;
      // when it runs out, an idle animation fires.
      _idleTimer -= dt;
      if (_idleTimer <= 0) {
        _triggerIdleAnimation();
      }
    }
  }

  //=============================================================================
  // BEHAVIORS
  //=============================================================================
  private void _enableButtonsAndStartVO() {
    // Voice-over first, then enable the buttons; this runs when the intro ends or when the connect
    // flow closes.
    _startMenuVO();
    _enableButtons();
  }
  
  private void _startMenuVO() {
    // Resets the sequence to step 0 and plays the opening clip, whose completion starts step 1;
    // the idle cycle also calls this to replay the whole sequence.
    _isIntroVOPlaying = true;

    _modeVOIndex = 0;
    SoltaRa.instance.sound.playClip("Sound/vo/VO_002", 1f, true, false, false).onComplete(_queueModeVO);
  }

  private void _queueModeVO() {
    // Trace: when the opening clip ends, the index goes from 0 to 1 with a 0.25 s delay. The ends
    // of steps 1 to 3 move it to 2, 3 and 4 with 0.7 s each. When step 4's clip ends, the index is
    // 4, so the sequence finishes and the 5 s idle timer starts.
    if (_modeVOIndex <= 3) {
      _modeVOIndex += 1;
      _modeVOTimer = (_modeVOIndex == 1 ? _MODE_VO_FIRST_DELAY_TIME : _MODE_VO_DELAY_TIME);
    } else {
      // we have completed the intro of the menus
      _isIntroVOPlaying = false;
      _idleTimer = _BUTTON_IDLE_TIME;
    }
  }

  private void _triggerIdleAnimation () {
    // With a 5 s timer, ticks 1 to 3 (5, 10 and 15 s after the voice-over) animate one button, and
    // tick 4 (20 s) replays the voice-over. The idle timer is not armed here on that tick; it is
    // armed when the replay finishes.
    _idleAnimCounter += 1;
    switch (_idleAnimCounter) {
      case 4:
        _idleAnimCounter = 0;
        _startMenuVO();
      break;
      default:

        // pick an unselected buttons
        List<MenuButton> tPotentialButtons = new List<MenuButton>();
        tPotentialButtons.Add(_fixItBtn);
        tPotentialButtons.Add(_toolTriviaBtn);
        tPotentialButtons.Add(_blueprintsBtn);
        tPotentialButtons.Add(_freeplayBtn);

        // Removes the last idled button from the candidates; on the first pick it is null and
        // nothing is removed, which leaves four candidates.
        tPotentialButtons.Remove(_lastButtonIdled);

        // Picks one candidate with getRandomInt over the index range 0 to Count - 1, and remembers
        // it for the next exclusion.
        _lastButtonIdled = tPotentialButtons[SoltaRa.instance.random.getRandomInt(0, tPotentialButtons.Count - 1)];

        // decide on an idle animation
        string tAnimation = (SoltaRa.instance.random.getRandomInt(0, 1) == 0 ? "idle_spin" : "idle_wiggle");
          
        // Clears track 0 so the chosen idle animation starts now, then queues idle to follow it.
        _lastButtonIdled.clearTrack(0);
        _lastButtonIdled.setAnimation(0, tAnimation, 1f, false, true);
    
        tAnimation = "idle";
        _lastButtonIdled.addAnimation(0, tAnimation, false, 0f);
          
        tAnimation = null;
        tPotentialButtons.Clear();
        tPotentialButtons = null;

        // Arms the timer for the next tick.
        _idleTimer = _BUTTON_IDLE_TIME;
      break;
    }
      
  }

  //=============================================================================
  // EVENT HANDLERS
  //=============================================================================
  protected void _onFreePlayClicked(WMEvent pEvent) {

    // A click during the highlight sequence stops it, and every other button goes back to idle on
    // track 0 so no highlight is left playing.
    if (_isIntroVOPlaying) {
      // interrupted the intro of the menus, so remove highlights from the off buttons
      _isIntroVOPlaying = false;
      _removeButtonHighlights(_freeplayBtn);
    }

    // Stops whatever is playing and plays this mode's own clip.
    SoltaRa.instance.sound.stopAllClips();
    SoltaRa.instance.sound.playClip("Sound/vo/VO_003", 1f, true, false, false);
    // The callback runs after the 0.25 s wait, the centring tween and the 1 s timer in
    // _tweenOutButtons. It records the mode, writes it under CLOUD.TO_MODE and dispatches
    // MAIN_MENU_CLOSE.
    _startModeSelect(_freeplayBtn, delegate() {
      _selectedMenu = MENU_TYPE.FREE_PLAY;
      SoltaRa.instance.setString(CLOUD.TO_MODE, "FREE_PLAY");
      ConstantsEvent.dispatchFlowEvent(FLOW.MAIN_MENU_CLOSE);
    });

  }

  protected void _onFixItFastClicked(WMEvent pEvent) {

    if (_isIntroVOPlaying) {
      // interrupted the intro of the menus, so remove highlights from the off buttons
      _isIntroVOPlaying = false;
      _removeButtonHighlights(_fixItBtn);
    }

    SoltaRa.instance.sound.stopAllClips();
    SoltaRa.instance.sound.playClip("Sound/vo/VO_004", 1f, true, false, false);
    _startModeSelect(_fixItBtn, delegate() {
      // Fix It Fast and Tool Trivia both store 5 tools per round before closing; Free Play and
      // Blueprints do not set it.
      SoltaRa.instance.setInt(CLOUD.INT_TOOLS_PER_ROUND, 5);
      _selectedMenu = MENU_TYPE.FIX_IT_FAST;
      SoltaRa.instance.setString(CLOUD.TO_MODE, "FIX_IT_FAST");
      ConstantsEvent.dispatchFlowEvent(FLOW.MAIN_MENU_CLOSE);
    });
  }

  protected void _onTriviaClicked(WMEvent pEvent) {

    if (_isIntroVOPlaying) {
      // interrupted the intro of the menus, so remove highlights from the off buttons
      _isIntroVOPlaying = false;
      _removeButtonHighlights(_toolTriviaBtn);
    }

    SoltaRa.instance.sound.stopAllClips();
    SoltaRa.instance.sound.playClip("Sound/vo/VO_005", 1f, true, false, false);
    _startModeSelect(_toolTriviaBtn, delegate() {
      SoltaRa.instance.setInt(CLOUD.INT_TOOLS_PER_ROUND, 5);
      _selectedMenu = MENU_TYPE.TOOL_TRIVIA;
      SoltaRa.instance.setString(CLOUD.TO_MODE, "TOOL_TRIVIA");
      ConstantsEvent.dispatchFlowEvent(FLOW.MAIN_MENU_CLOSE);
    });
  }

  protected void _onBlueprintsClicked(WMEvent pEvent) {
    if (_isIntroVOPlaying) {
      // interrupted the intro of the menus, so remove highlights from the off buttons
      _isIntroVOPlaying = false;
      _removeButtonHighlights(_blueprintsBtn);
    }

    SoltaRa.instance.sound.stopAllClips();
    SoltaRa.instance.sound.playClip("Sound/vo/VO_006", 1f, true, false, false);
    _startModeSelect(_blueprintsBtn, delegate() {
      // Blueprints has no case in _onCloseComplete, so its choice is passed on only through
      // CLOUD.TO_MODE and MAIN_MENU_CLOSE.
      _selectedMenu = MENU_TYPE.BLUEPRINTS;
      SoltaRa.instance.setString(CLOUD.TO_MODE, "BLUEPRINTS");
      ConstantsEvent.dispatchFlowEvent(FLOW.MAIN_MENU_CLOSE);
    });
  }

  protected void _startModeSelect(SpineAnimatedButton pSelectedBtn, Action pCallback) {
    // Only the first click gets through, because _closing stays true after it.
    if (_closing) { return; }

    _closing = true;
    
    // Brings the chosen button in front of the others before they move.
    pSelectedBtn.pos.z = -0.2f;
    
    _freeplayBtn.disable();
    _fixItBtn.disable();
    _toolTriviaBtn.disable();
    _blueprintsBtn.disable();

    // HUD buttons are disabled as well, so nothing else can be pressed while the buttons leave.
    SoltaRa.instance.dispatcher.dispatchEvent(
      WMEvent.eventWithKeysAndObjects(
        EVENT.DISABLE_HUD_BUTTONS
    ));
    
    // Waits 0.25 s, reusing _MODE_VO_FIRST_DELAY_TIME, before the buttons move.
    _tween.
      timer(_MODE_VO_FIRST_DELAY_TIME).
      onComplete(delegate() {
        _tweenOutButtons(pSelectedBtn, pCallback);
      });

    SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_01", 1f, true, false, false);
  }

  protected void _tweenOutButtons(SpineAnimatedButton pSelectedBtn, Action pCallback) {
    // Each button that was not chosen rocks out toward a fixed direction of its own.
    if (pSelectedBtn != _freeplayBtn) {
      _freeplayBtn.rockOut(TWEEN_DIR.LEFT);
    }

    if (pSelectedBtn != _fixItBtn) {
      _fixItBtn.rockOut(TWEEN_DIR.RIGHT);
    }

    if (pSelectedBtn != _toolTriviaBtn) {
      _toolTriviaBtn.rockOut(TWEEN_DIR.LEFT);
    }

    if (pSelectedBtn != _blueprintsBtn) {
      _blueprintsBtn.rockOut(TWEEN_DIR.RIGHT);
    }

    // tween center button to center with less rock
    _tween.tween(pSelectedBtn, _BUTTON_INTRO_DELAY, new Dictionary<string, float>{
      { "x", 0f },
      { "y", 0f },
      { "scale", 1.25f}
    }, true, EASE.OUT, 0.4f, "cntrBtn").onComplete(delegate(){
      // After the centring tween (0.3 s to x 0, y 0 and scale 1.25), waits one more second before
      // running the mode callback.
      _tween.timer(1).onComplete(pCallback);
    });
  }
  
  private void _removeButtonHighlights(SpineAnimatedButton pSelectedBtn) {
    // Sets every button except the clicked one back to idle on track 0, which replaces any
    // highlight it was playing.
    if (pSelectedBtn != _freeplayBtn) {
      _freeplayBtn.setAnimation(0, "idle", 1f, false, true);
    }

    if (pSelectedBtn != _fixItBtn) {
      _fixItBtn.setAnimation(0, "idle", 1f, false, true);
    }

    if (pSelectedBtn != _toolTriviaBtn) {
      _toolTriviaBtn.setAnimation(0, "idle", 1f, false, true);
    }

    if (pSelectedBtn != _blueprintsBtn) {
      _blueprintsBtn.setAnimation(0, "idle", 1f, false, true);
    }
  }

  // OVERRIDES FOR CLEARING INPUT
  protected override bool _clearButtonInput() {
    // Input may be cleared only while the screen is fully open; in any other state this returns
    // false.
    if (state != SCREEN_STATE.OPEN) { return false; }
    
    return true;
  }

  protected override bool _clearInput() {
    if (state != SCREEN_STATE.OPEN) { return false; }
    
    return true;
  }

  //=============================================================================
  // ENABLE/DISABLE
  //=============================================================================
  private void _disableButtons() {
    // Called when the screen is built and when it closes; _enableButtons undoes it after the
    // intro.
    _fixItBtn.disable();
    _toolTriviaBtn.disable();
    _blueprintsBtn.disable();
    _freeplayBtn.disable();
  }
  
  private void _enableButtons() {
    _blueprintsBtn.enable();
    _toolTriviaBtn.enable();
    _fixItBtn.enable();
    _freeplayBtn.enable();
  }

  private void _onConnectClose(WMEvent pEvent){
    // Runs the same voice-over start and enable that the intro runs directly when
    // ScreenConnect.doingConnectFlow is not set.
    _enableButtonsAndStartVO();
  }
}
