/*
 * Builds a first-run screen on a tray holding a background, two buttons with localized captions
 * beneath them, an overlay and a logo, then wires each button's click. The connect button sends
 * three flow events in a fixed order. The learn-more button logs an analytics event first and
 * opens the external page only from inside an AgeGate callback.
 */
using UnityEngine;
using System.Collections.Generic;
using Analytics;

/// <summary>
/// Class for screenftue display
/// </summary>
public class ScreenFtue : ScreenBase
{
	// [ RWD ]
	private Element _tray;
	private ButtonBase _btnConnect;
	private ButtonBase _btnInfo;

	// [ URL ]
	static readonly string _learnMoreURL = "https://www.toymaker.example/smartworkbench";

	// [ CONSTRUCTORS ] ------------------------------------------------------ \\
	public ScreenFtue(SCREEN pId, Transform pParent, Camera pCamera)
		: base(pId, pParent, pCamera)
	{

	}

	// [ METHODS ] ----------------------------------------------------------- \\
	public override void dispose()
	{
		// References are dropped before base.dispose runs. The base tears down the element tree
		// through its own manager.
		_tray = null;
		_btnConnect = null;
		_btnInfo = null;
		base.dispose();
	}


	protected override void _buildScreen()
	{
		// [ UI ]
		_tray = _elementManager.addElement(new Element(new ElementProp()));
		_tray.addElement(new Element(new ElementProp() { sprite = Manifest.Sprite.lt_bg_yellow, z = 20 }));
		// The two buttons mirror each other at x = -180 and x = 180. The captions added below
		// reuse those x values at y = 205 so each label sits under its button.
		_btnConnect = _tray.addElement(new ButtonBase(_tween, _camera, _clearButtonInput, new ElementProp() { sprite = Manifest.Sprite.connecttoworkbench_btn, x = -180, y = 100, z = -1 }));
		_btnInfo = _tray.addElement(new ButtonBase(_tween, _camera, _clearButtonInput, new ElementProp() { sprite = Manifest.Sprite.learnmore_btn, x = 180, y = 100, z = -1 }));
		_tray.addElement(new Element(new ElementProp() { sprite = Manifest.Sprite.black_tone, z = 1, alpha = 1, scale = 25 }));
		_tray.addElement(new Element(new ElementProp() { sprite = Manifest.Sprite.lt_logo_small, y = -150 }));

		_tray.addElement(new TextLocalized(new TextBaseProp() { text = "ftue_title", y = -70, fontSize = 300, width = 100, height = 50}));
		_tray.addElement(new TextLocalized(new TextBaseProp() { text = "ftue_connect", x = -180, y = 205, fontSize = 300, width = 100, height = 50 }));
		_tray.addElement(new TextLocalized(new TextBaseProp() { text = "ftue_info", x = 180, y = 205, fontSize = 300, width = 100, height = 50 }));

		// [ LISTENERS ]
		_btnConnect.dispatcher.addEventListener(EVENT.CLICK, _onPushConnect);
		_btnInfo.dispatcher.addEventListener(EVENT.CLICK, _onPushInfo);
	}
	// [ BUTTONS ]
	private void _onPushConnect(WMEvent pEvent)
	{
		// Order matters to listeners: the FTUE close event goes out before the splash and connect
		// open events.
		ConstantsEvent.dispatchFlowEvent(FLOW.FTUE_CLOSE);
		ConstantsEvent.dispatchFlowEvent(FLOW.SPLASH_OPEN);
		ConstantsEvent.dispatchFlowEvent(FLOW.CONNECT_OPEN);
	}

	private void _onPushInfo(WMEvent pEvent)
	{
		// The event is logged before the age gate is created, so it is recorded whether or not the
		// gate is passed.
		var _iAnalytics = ConstantsApp.requestAnalytics();
		string _eventName = EVENT_NAME.MoreHelp.ToString();
		Dictionary<string, string> eventParams = new Dictionary<string, string>();
		eventParams.Add(PARAM_NAME.EventType.ToString(), EVENT_TYPE.ConnectEvent.ToString());
		_iAnalytics.LogEvent(_eventName, eventParams);

		// The page opens only from the first callback. The second argument is passed as null.
		new AgeGate(() =>
		{
			Application.OpenURL(_learnMoreURL);

		}, null);
	}
}
