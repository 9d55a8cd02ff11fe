/*
 * Drives the device connection and firmware update flow on one screen, made of a background that
 * slides in, a title, and several trays of which one is shown at a time. _setState records the
 * state and performs its side effects, mostly switching trays through _changeTray. Hardware
 * events, tray buttons, a 20 second inactivity timer and the checkmark animation move the state
 * forward. On success the screen saves progress, logs analytics and checks for firmware. When the
 * checkmark finishes, the screen either offers the update or closes. During an update, progress is
 * shown; on success or failure the device is disconnected and the matching tray appears.
 */
using UnityEngine;
using WorkbenchApi.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Spine;

public class ScreenConnect : ScreenBase
{
    /// <summary>
    /// Public static flag that is true until the close completes; _onCloseComplete sets it to
    /// false.
    /// </summary>
    public static bool doingConnectFlow = true;

    /// <summary>
    /// States of the flow. _connectState holds the current one, and the update and disconnect
    /// handlers act only while it is UPDATING.
    /// </summary>
    protected enum _SCREEN_STATE
    {
        CONNECTING,
        CONNECTION_SUCCESS,
        CONNECTION_FAILED,
        CONNECTION_TIPS,
        UPDATE_INTRO,
        UPDATING,
        UPDATE_SUCCESS,
        UPDATE_FAIL
    };

    /// <summary>
    /// Stripped from both ends of progress messages before they are parsed.
    /// </summary>
    private static readonly char[] msgTrimChars = new char[] { '%', ' ' };
    private static readonly string _helpURL = "https://www.toycompany.example/static/contact/1.html";

    private Element _background;
    private TextLocalized _title;
	private _SCREEN_STATE _connectState;

    /// <summary>
    /// The tray that is currently open. It starts as _connectionTray and later changes only through
    /// _changeTray.
    /// </summary>
    private ConnectionTray _curTray;
    private ProgressConnectionTray _connectionTray;
	private FailConnectionTray _failConnectionTray;
    private TipsConnectionTray _connectionTipsTray;
    private IntroUpdateTray _introUpdateTray;
    private ProgressUpdateTray _updatingTray;
    private FailUpdateTray _failUpdateTray;
    private SuccessUpdateTray _successUpdateTray;

    /// <summary>
    /// _closing makes _close run only once. _connected stops _doConnectSuccess from repeating until
    /// an update result clears it.
    /// </summary>
    private bool _closing;
    private bool _connected;
    private const float _INACTIVE_TIME = 20f;
    /// <summary>
    /// Counts down in update from _INACTIVE_TIME; a value of 0 means the countdown is stopped.
    /// </summary>
    private float _inactiveTimer;
    /// <summary>
    /// Set when the update check finds a newer version, and consumed when the checkmark animation
    /// finishes.
    /// </summary>
    private bool _firmwareUpdateDetected;

    public ScreenConnect(SCREEN pId, Transform pParent, Camera pCamera) :
        base(pId, pParent, pCamera)
    {
        _closing = false;
        _connected = false;
        _firmwareUpdateDetected = false;
        _inactiveTimer = 0f;
    }

    protected override void _buildScreen()
    {
        _elementManager.addElement(new Element(
            new ElementProp { sprite = Manifest.Sprite.black_tone, z = 1f, alpha = 0.35f, scale = 25f }));

        _background = _elementManager.addElement(new Element(new ElementProp { asset = "Prefabs/BasicSprite", sprite = Manifest.Sprite.connecting_bg }));
		// Starts 1000 below its rest position; _openScreen tweens y back to 0.
		_background.y -= 1000f;
        _title = _background.addElement(new TextLocalized(new TextBaseProp { text = "connecting_title", y = -115f, fontSize = 300f, width = 100, height = 50}));

		_connectState = _SCREEN_STATE.CONNECTING;
		// _curTray is still null at this point, so the first tray is assigned and made visible
		// directly. _changeTray cannot be used because it would first close the current tray.
		_connectionTray = _background.addElement(new ProgressConnectionTray(this, "connecting_title", _tween, _camera, _clearButtonInput));
        _curTray = _connectionTray;
        _connectionTray.visible = true;
        // Completion of the checkmark animation ends a successful connection; dispose removes this
        // handler.
        _connectionTray.checkmark.animationComplete += _onCheckmarkAnimationsComplete;

        _failConnectionTray = _background.addElement(new FailConnectionTray(this, "connection_failed_title", _tween, _camera, _clearButtonInput));
        _failConnectionTray.tryAgainButton.dispatcher.addEventListener(EVENT.CLICK, _onTryAgainClicked);
        _failConnectionTray.helpButton.dispatcher.addEventListener(EVENT.CLICK, _onHelpScreenClicked);

        _connectionTipsTray = _background.addElement(new TipsConnectionTray(this, "connection_tips_title", _tween, _camera, _clearButtonInput));
        _connectionTipsTray.tryAgainButton.dispatcher.addEventListener(EVENT.CLICK, _onTryAgainClicked);
        _connectionTipsTray.helpButton.dispatcher.addEventListener(EVENT.CLICK, _onHelpLinkClicked);

        _introUpdateTray = _background.addElement(new IntroUpdateTray(this, "update_checking_title", _tween, _camera, _clearButtonInput));

        _updatingTray = _background.addElement(new ProgressUpdateTray(this, "update_checking_title", _tween, _camera, _clearButtonInput));

        _successUpdateTray = _background.addElement(new SuccessUpdateTray(this, "update_success_title", _tween, _camera, _clearButtonInput));
        _failUpdateTray = _background.addElement(new FailUpdateTray(this, "update_failure_title", _tween, _camera, _clearButtonInput));

        // With _inactiveTimer at 0, this zero-length update only runs the base update.
        update(0);
    }

    public override void dispose()
    {
        // Unhooked before base.dispose, while _connectionTray and its checkmark are still
        // referenced.
        _connectionTray.checkmark.animationComplete -= _onCheckmarkAnimationsComplete;

        base.dispose();

        _curTray = null;
        _connectionTray = null;
        _failConnectionTray = null;
        _connectionTipsTray = null;
        _introUpdateTray = null;
        _updatingTray = null;
        _successUpdateTray = null;
        _failUpdateTray = null;
        _background = null;
        _title = null;
    }

    /// <summary>
    /// The state is stored first, so code reached from here sees the new value, for example
    /// _waitForConnect re-entering with CONNECTION_SUCCESS. Each case runs its side effect on every
    /// call, even when the state has not changed.
    /// </summary>
    private void _setState(_SCREEN_STATE pState)
    {
        _connectState = pState;
        switch (pState)
        {
            case _SCREEN_STATE.CONNECTING:
                _waitForConnect();
                break;
            case _SCREEN_STATE.CONNECTION_SUCCESS:
                _doConnectSuccess();
                break;
			case _SCREEN_STATE.CONNECTION_FAILED:
				_doConnectFail();
				break;
            case _SCREEN_STATE.CONNECTION_TIPS:
                _changeTray(_connectionTipsTray);
                break;
            case _SCREEN_STATE.UPDATE_INTRO:
                _changeTray(_introUpdateTray);
                break;
            case _SCREEN_STATE.UPDATING:
                _changeTray(_updatingTray);
				// The tray is switched first, so its _onOpen resets the percent to 0 before the
				// transfer begins.
				ApiManager.instance.UpdateFirmware(UpdateInterface.instance.binFile);
                break;
            case _SCREEN_STATE.UPDATE_SUCCESS:
                // Cleared so that the next goToConnecting after the device reconnects can run the
                // success steps again.
                _connected = false;
                ApiManager.instance.Disconnect();
                _changeTray(_successUpdateTray);
                break;
            case _SCREEN_STATE.UPDATE_FAIL:
                _connected = false;
                ApiManager.instance.Disconnect();
                _changeTray(_failUpdateTray);
                break;

        }
    }

    protected override void _addEventListeners()
    {
        // The update and disconnect handlers are attached to static HardwareEventHandler events
        // and ignore them unless the state is UPDATING.
        HardwareEventHandler.OnUpdateFailEvent += _onUpdateFailEvent;
        HardwareEventHandler.OnUpdateSuccessEvent += _onUpdateSuccessEvent;
        HardwareEventHandler.OnUpdateProgressEvent += _onUpdateProgressEvent;

		HardwareEventHandler.OnBleDidDisconnectEvent += _onBleDidDisconnectEvent;

        SoltaRa.instance.dispatcher.addEventListener(EVENT.HARDWARE_CONNECT, _onHardwareConnect);
        base._addEventListeners();
    }

    protected override void _removeEventListeners()
    {
        HardwareEventHandler.OnUpdateFailEvent -= _onUpdateFailEvent;
        HardwareEventHandler.OnUpdateSuccessEvent -= _onUpdateSuccessEvent;
        HardwareEventHandler.OnUpdateProgressEvent -= _onUpdateProgressEvent;
		HardwareEventHandler.OnBleDidDisconnectEvent -= _onBleDidDisconnectEvent;

        SoltaRa.instance.dispatcher.removeEventListener(EVENT.HARDWARE_CONNECT, _onHardwareConnect);
        base._removeEventListeners();
    }

    /// <summary>
    /// Slides the background up to y = 0 over a third of a second, then pulses its scale to 1.1 and
    /// back and jiggles its rotation. base._openScreen runs only after the jiggle ends.
    /// </summary>
    protected override void _openScreen()
    {
        _tween.tween(_background, .3333f, new Dictionary<string, float> {
			{"y",0.0f}
			}, true, EASE.LINEAR).onComplete( () => {
				_tween.tween(_background, .15f, new Dictionary<string, float> {
					{"scale",1.1f}
				}, true, EASE.OUT);
				_tween.tween(_background, .15f, new Dictionary<string, float> {
					{"scale",1.0f}
				}, false, EASE.IN);
				WMTweenUtils.jiggleRotation(_background, _tween, .5f, .6f, 0f).onComplete( ()=>{
					base._openScreen();
				});
			});
    }

    protected override void _onOpenComplete()
    {
        _enableButtons();

        base._onOpenComplete();

        // The flow starts only after the open animation has completed.
        goToConnecting();
    }

    public void goToConnecting()
    {
        // Checks the live link first, so an existing connection skips the inactivity wait.
        if (ApiManager.instance.hardareEventHandler.isConnected)
        {
            _setState(_SCREEN_STATE.CONNECTION_SUCCESS);
        }
        else
        {
            _setState(_SCREEN_STATE.CONNECTING);
        }
    }

    public override void update(float dt)
    {
        base.update(dt);
        
        // The countdown runs only while the timer is positive, and expiry fires once because the
        // timer then stays at or below zero. With _INACTIVE_TIME = 20 and no connect event, the
        // state moves to CONNECTION_FAILED after about 20 seconds of updates, but only if it is
        // still CONNECTING.
        if (_inactiveTimer > 0)
        {
            _inactiveTimer -= dt;
            if (_inactiveTimer <= 0)
            {
                if (_connectState == _SCREEN_STATE.CONNECTING)
                {
                    _setState(_SCREEN_STATE.CONNECTION_FAILED);
                }
            }
        }              
    }

    //------------------------------------------------------
    // AUTO-CONNECT, SUCCESS OR NOT
    //------------------------------------------------------
    private void _doConnectSuccess()
    {
        // The hardware connect event, goToConnecting and _waitForConnect can all reach this
        // method, so repeated calls are ignored.
        if (_connected)
        {
            // stop us from coming back again
            return;
        }
        _connected = true;

        SaveData.savedGame.firstTimePlay = false;
        SaveData.Save();
        Analytics.IAnalytics analytics = ConstantsApp.requestAnalytics();
        analytics.LogEvent(EVENT_NAME.ConnectionSuccess.ToString(),
            new Dictionary<string, string>
                {
                    {PARAM_NAME.EventType.ToString(), EVENT_TYPE.ConnectEvent.ToString()},
                });

        // Stops the inactivity countdown that _waitForConnect started.
        _inactiveTimer = 0;
        // The visual runs in always, so the success animation plays whether the check resolves or
        // fails. Only a resolved true sets _firmwareUpdateDetected for _doCheckmarkComplete.
        UpdateInterface.instance.checkFirmwareUpdateRequired()
            .done( (bool pNewVersionAvailable) => {
                if (pNewVersionAvailable)
                {
                    _firmwareUpdateDetected = true;                            
                }
            }).always( pNewVersionAvailable =>
            {
                _doConnectSuccessVisual();
            });
    }

    private void _doConnectSuccessVisual()
    {
        // Brings back the connecting tray if another tray is shown, then starts the checkmark
        // whose completion drives the next step.
        _changeTray(_connectionTray);
        // Set after _changeTray, which applies the tray's own title, so the connected text is the
        // one that stays.
        _title.text = "connected_title";
        _connectionTray.doConnectSuccess();            
    }

    //------------------------------------------------------
    // CONNECT
    //------------------------------------------------------    
    private void _waitForConnect()
    {
        // Restarts the 20 second timeout on every entry, including after Try again.
        _inactiveTimer = _INACTIVE_TIME;
       
        _changeTray(_connectionTray);
        // goToConnecting checks this too, but Try again reaches this method directly.
        if (ApiManager.instance.hardareEventHandler.isConnected)
        {
            _setState(_SCREEN_STATE.CONNECTION_SUCCESS);
        }
    }

	// ++++++++++++WORKBENCH FAIL++++++++++

	private void _doConnectFail()
	{
		Analytics.IAnalytics analytics = ConstantsApp.requestAnalytics();
		analytics.LogEvent(EVENT_NAME.ConnectionTimeout.ToString(),
			new Dictionary<string, string>
				{
					{PARAM_NAME.EventType.ToString(), EVENT_TYPE.ConnectEvent.ToString()},
				});
		_changeTray(_failConnectionTray);
	}

    private void _onHardwareConnect(WMEvent pEvent)
    {
        // Any hardware connect event counts as success, whatever the current state;
        // _doConnectSuccess ignores repeats.
        _setState(_SCREEN_STATE.CONNECTION_SUCCESS);
    }

    private void _onTryAgainClicked(WMEvent pEvent)
    {
        _setState(_SCREEN_STATE.CONNECTING);
    }

    private void _onHelpScreenClicked(WMEvent pEvent)
    {
        _setState(_SCREEN_STATE.CONNECTION_TIPS);
    }

    private void _onHelpLinkClicked(WMEvent pEvent)
    {
        Analytics.IAnalytics analytics = ConstantsApp.requestAnalytics();
        analytics.LogEvent(EVENT_NAME.MoreHelp.ToString(),
            new Dictionary<string, string>
                {
                    {PARAM_NAME.EventType.ToString(), EVENT_TYPE.ConnectEvent.ToString()},
                });

        // The help link opens only from the AgeGate's first callback; the second argument is null.
        new AgeGate(() => {
            Application.OpenURL(_helpURL);
        }, null);
    }

    //------------------------------------------------------
    // WORKBENCH UPDATE
    //------------------------------------------------------
    private void _onUpdateSuccessEvent(string pMessage)
    {
        if (_connectState == _SCREEN_STATE.UPDATING)
        {
            _setState(_SCREEN_STATE.UPDATE_SUCCESS);
        }
    }

    private void _onUpdateFailEvent(string pMessage)
    {
        if (_connectState == _SCREEN_STATE.UPDATING)
        {
            _setState(_SCREEN_STATE.UPDATE_FAIL);
        }
    }

    /// <summary>
    /// Losing the Bluetooth link during an update counts as a failed update; outside UPDATING this
    /// handler does nothing.
    /// </summary>
    private void _onBleDidDisconnectEvent()
    {
        if (_connectState == _SCREEN_STATE.UPDATING)
        {
            _setState(_SCREEN_STATE.UPDATE_FAIL);
        }
    }
    
    private void _onUpdateProgressEvent(string pMessage)
    {
        if (_connectState == _SCREEN_STATE.UPDATING)
        {
            // For example "42.7 %" becomes "42.7", which is floored to 42. float.Parse reads the
            // point in any locale and throws on text that isn't a number.
            pMessage = pMessage.Trim(msgTrimChars);
            _updatingTray.refreshUpdatingProgress(Mathf.FloorToInt(float.Parse(pMessage, System.Globalization.CultureInfo.InvariantCulture)));
        }
    }

    //------------------------------------------------------
    // CONNECTION TRAY HELPS
    //------------------------------------------------------
    private void _changeTray(ConnectionTray pNewTray)
    {
        // Reopening the tray that is already shown does nothing, so its _onOpen does not run
        // again. This keeps the connecting tray's animations from resetting when _waitForConnect
        // repeats.
        if (_curTray == pNewTray) return;

        // The old tray closes before the new one opens, so its buttons are disabled before the new
        // buttons are enabled.
        _curTray.close();
        pNewTray.open();
        _title.text = pNewTray.title;
        _curTray = pNewTray;
    }

    
    private void _close()
    {
        // Calls after the first one do nothing.
        if (_closing) return;

        _disableButtons();

        _closing = true;
        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_01", 1f, true);
        ConstantsEvent.dispatchFlowEvent(FLOW.CONNECT_CLOSE);
    }

    private void _doCheckmarkComplete()
    {
        // The flag is cleared before moving to UPDATE_INTRO, so a later checkmark completion
        // closes the screen instead of offering the update again.
        if (_firmwareUpdateDetected)
        {
            _firmwareUpdateDetected = false;
            _setState(_SCREEN_STATE.UPDATE_INTRO);
        }
        else
        {
          _close();
        }
    }

    protected override void _closeScreen()
    {
        // Bounces the background out and runs the base close only when that tween completes.
        WMTweenUtils.easeBounceOut(_background, _tween, false).onComplete(base._closeScreen);
    }

    protected override void _onCloseComplete()
    {
        // Cleared before CONNECT_CLOSE is dispatched, so listeners see the flow as ended.
        doingConnectFlow = false;
        ConstantsEvent.dispatchEvent(EVENT.CONNECT_CLOSE);
        base._onCloseComplete();
    }

    //------------------------------------------------------
    // INTERACTION
    //------------------------------------------------------
    private void _onCheckmarkAnimationsComplete(TrackEntry pTrackEntry)
    {
        // Every finished animation on the checkmark is reported here; only one named "checkmark"
        // triggers the next step.
        switch (pTrackEntry.animation.name)
        {
            case "checkmark":
                _doCheckmarkComplete();
                break;
        }
    }
    
    //------------------------------------------------------
    // SOME HELPERS
    //------------------------------------------------------
    private void _disableButtons()
    {
    }

    private void _enableButtons()
    {
    }

    public void startUpdate()
    {
        _setState(_SCREEN_STATE.UPDATING);
    }

    public void skipUpdate()
    {
        // Not now ends the flow the same way as a connection with no pending update.
        _close();
    }
    
}
