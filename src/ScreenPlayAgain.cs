/*
 * Asks whether to play again with Yes and No buttons on a tray, and gives up after 10 seconds. Yes
 * closes the screen and dispatches PLAY_AGAIN; No and the timeout both close it and return to the
 * main menu. The _closing flag lets only the first of these three outcomes happen.
 */
using UnityEngine;


public class ScreenPlayAgain : ScreenBase {
  
  //=============================================================================
  // PROPERTIES
  //=============================================================================
  // elements
  private Element _tray;

  private ButtonBase _btnYes;
  private ButtonBase _btnNo;

  /// <summary>
  /// Set by whichever happens first, a click or the timeout; everything after that is ignored.
  /// </summary>
  private bool _closing;
  /// <summary>
  /// Seconds left before the screen answers No by itself; the constructor sets it to 10.
  /// </summary>
  private float _closeTimer;

  //=============================================================================
  // CONSTRUCTOR AND INIT
  //=============================================================================
  public ScreenPlayAgain(SCREEN pId, Transform pParent, Camera pCamera) : 
    base(pId, pParent, pCamera) {
      _closing = false;
      _closeTimer = 10f;
    }

  //=============================================================================
  // INCOMING EVENTS
  //=============================================================================
  protected override void _buildScreen() {
    _tray = _elementManager.addElement<Element>(
      new Element(new ElementProp {
        sprite = Manifest.Sprite.playagain_bg
      }
    ));

    // The title text sits above the buttons, and both are drawn in front of the tray at z -1.
    _tray.addElement<TextLocalized>(
      new TextLocalized(new TextBaseProp{
        text = "play_again_title",
        x = 0,
        y = -65,
        z = -1
      }
    ));

    _btnYes = _tray.addElement<ButtonBase>(
      new ButtonBase(_tween, _camera, _clearButtonInput, new ElementProp {
        sprite = Manifest.Sprite.btn_yes,
        x = -80,
        y = 35,
        z = -1
      }
    ));
    _btnYes.dispatcher.addEventListener(EVENT.CLICK, _onBtnYesClicked);

    _btnNo = _tray.addElement<ButtonBase>(
      new ButtonBase(_tween, _camera, _clearButtonInput, new ElementProp {
        sprite = Manifest.Sprite.btn_no,
        x = 80,
        y = 35,
        z = -1
      }
    ));
    _btnNo.dispatcher.addEventListener(EVENT.CLICK, _onBtnNoClicked);
  }

  //=============================================================================
  // DISPOSE
  //=============================================================================
  public override void dispose() {

    _tray = null;

    _btnYes = null;
    _btnNo = null;
    
    base.dispose();
  }

  //=============================================================================
  // UPDATE
  //=============================================================================
  public override void update(float dt) {
    base.update(dt);

    // The timer stops once a button press sets _closing, so a timeout cannot follow a click.
    if (_closeTimer > 0 && !_closing) {
      _closeTimer -= dt;

      // The timeout takes the same route as No, closing and then returning to the main menu, but
      // plays no click sound.
      if (_closeTimer <= 0) {
        _closing = true;
        ConstantsEvent.dispatchFlowEvent(FLOW.PLAY_AGAIN_CLOSE);
        ConstantsEvent.dispatchFlowEvent(FLOW.RETURN_TO_MAIN_MENU);
      }
    }
  }

  //=============================================================================
  // EVENT HANDLERS
  //=============================================================================
  private void _onBtnYesClicked(WMEvent pEvent) {
    if (_closing) { return; }

    _closing = true;
    
    SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_01", 1f, true, false, false);
    // Closes this screen before PLAY_AGAIN is dispatched on the shared dispatcher.
    ConstantsEvent.dispatchFlowEvent(FLOW.PLAY_AGAIN_CLOSE);
    SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.PLAY_AGAIN));
  }

  private void _onBtnNoClicked(WMEvent pEvent) {
    if (_closing) { return; }

    _closing = true;

    SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_01", 1f, true, false, false);
    ConstantsEvent.dispatchFlowEvent(FLOW.PLAY_AGAIN_CLOSE);
    ConstantsEvent.dispatchFlowEvent(FLOW.RETURN_TO_MAIN_MENU);
  }
}
