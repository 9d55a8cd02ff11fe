/*
 * Shows a privacy policy page in a web view over a dimmed background, with a close button and a
 * fallback message. The build sets WebViewManager's static URL and then adds the component to the
 * element root. Opening bounces in the close button and fades the background to 0.75 alpha, and
 * the button is enabled only after that fade. A PRIVACY_POLCITY_FAILED event fades in the status
 * message. Closing hides the web view, bounces out the button and fades the text and background
 * over 0.4 s before the base close completes.
 */
using System.Collections.Generic;

using UnityEngine;
using SimpleJSON;

public class ScreenPrivacyPolicy : ScreenBase {
  //=============================================================================
  // PROPERTIES
  //=============================================================================
  // text elements
  private TextLocalized _textStatus;

  // buttons
  private ButtonBase _buttonX;

  private Element _background;

  /// <summary>
  /// Component added to _elementManager.root in _buildScreen; dispose disposes it explicitly before
  /// calling the base dispose.
  /// </summary>
  private WebViewManager _webViewManager;

  // animation timings
  private const float _TWEEN_IN_TIME = 0.6f;
  private const float _TWEEN_OUT_TIME = 0.4f;

  public ScreenPrivacyPolicy ( SCREEN pId, Transform pParent, Camera pCamera ) :
    base ( pId, pParent, pCamera ) {
  }

  //=============================================================================
  // BUILD SCREEN
  //=============================================================================

  protected override void _buildScreen () {
    WebViewManager.url = "http://www.privacy-policy.example/en-us/section/privacy";
    _webViewManager = _elementManager.root.AddComponent<WebViewManager>();

    //Prepping the background to tween without getting a basic error about blocks having no width or height
    _background = _elementManager.addElement<Element> (
      new Element ( new ElementProp {
        sprite = Manifest.Sprite.white_block,
        z = 2,
        scaleX = 498f,
        scaleY = 280f
      })
    );
    // Starts fully transparent; _openScreen fades it to 0.75 and _closeScreen fades it back to 0.
    _background.setColor ( 0, 0, 0, 0 );

    _textStatus = _elementManager.addElement<TextLocalized> (
      new TextLocalized ( new TextBaseProp {
        text = "pp_message",
        x = 0,
        y = 0,
        z = -0.1f,
        fontSize = 140
      })
    );

    // Hidden until the failure event fades it in.
    _textStatus.alpha = 0;

    _buttonX = _elementManager.addElement<ButtonBase> (
      new ButtonBase ( _tween, _camera, _clearButtonInput, new ElementProp {
        sprite = Manifest.Sprite.btn_no,
        x = -ConstantsApp.STAGE_CENTER_X + 100,
        y = 220f,
        z = -0.1f
      })
    );

    _buttonX.dispatcher.addEventListener ( EVENT.CLICK, _onCloseButtonClicked );
    // Stays disabled until the open fade finishes in _onScreenInComplete.
    _buttonX.disable ();

    _elementManager.update ( 0f );
  }

  //=============================================================================
  // DISPOSE
  //=============================================================================
  public override void dispose () {
    // Disposes the web view first, while the reference is still set; the reference is cleared
    // after the base dispose.
    _webViewManager.dispose();

    base.dispose ();

    _textStatus = null;

    _buttonX = null;

    _background = null;

    _webViewManager = null;
  }

  //=============================================================================
  // EVENT LISTENERS
  //=============================================================================
  protected override void _addEventListeners () {

    SoltaRa.instance.dispatcher.addEventListener ( EVENT.PRIVACY_POLCITY_FAILED, _handlePrivacyPolicyFailed );
    base._addEventListeners ();
  }

  protected override void _removeEventListeners () {

    SoltaRa.instance.dispatcher.removeEventListener ( EVENT.PRIVACY_POLCITY_FAILED, _handlePrivacyPolicyFailed );
    base._removeEventListeners ();
  }


  //=============================================================================
  // OPEN/CLOSE
  //=============================================================================

  protected override void _openScreen () {

    // tween in the close button
    WMTweenUtils.easeBounceIn(_buttonX, _tween, true, 0f, 1f);

    // Only the background tween reports completion: after 0.6 s it enables the close button and
    // reports the screen as open.
    _tween.
      tween ( _background, _TWEEN_IN_TIME, new Dictionary<string, float> { 
        { "alpha", .75f } 
      }).onComplete(_onScreenInComplete);
  }

  private void _onScreenInComplete () {
    _buttonX.enable ();

    _onOpenComplete ();
  }

  protected override void _closeScreen () {
    _buttonX.disable ();
    // The web view is hidden at once, before the fades start.
    _webViewManager.setVisibility(false);

    //tween out the close button
    WMTweenUtils.easeBounceOut(_buttonX, _tween, false, 0, false);

    _tween.
      tween ( _textStatus, _TWEEN_OUT_TIME, new Dictionary<string, float> { 
        { "alpha", 0 } 
      });

    // Both fades take 0.4 s; only the background tween is hooked to the close completion.
    _tween.
        tween ( _background, _TWEEN_OUT_TIME, new Dictionary<string, float> { 
          { "alpha", 0 } 
        }).onComplete(_onCloseComplete);
  }

  protected override void _onCloseComplete () {
    base._onCloseComplete ();
  }
  //=============================================================================
  // EVENT HANDLERS
  //=============================================================================
  private void _onCloseButtonClicked ( WMEvent wmEvent ) {
    //Do nothing if they just clicked off screen
    if(!isOnTop || _state != SCREEN_STATE.OPEN) {
      return;
    }
    // Acts only when this screen is on top and fully open; the flow event is what starts the
    // close.
    ConstantsEvent.dispatchFlowEvent( FLOW.CLOSE_PRIVACY_POLICY );
  }

  private void _handlePrivacyPolicyFailed ( WMEvent wmEvent ) {
    // Fades the message in over 0.6 s; the web view is left as it is.
    _tween.
      tween ( _textStatus, _TWEEN_IN_TIME, new Dictionary<string, float> { 
        { "alpha", 1 } 
      });
  }
}
