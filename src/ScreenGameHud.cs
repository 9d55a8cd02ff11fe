/*
 * Builds the in-game top bar: home, trophy and mute buttons, a timer, two star bars and a separate
 * skip button. It then drives them from events on the SoltaRa dispatcher. The stored location
 * string decides what is shown at build time and which buttons transition events enable. Buttons
 * start disabled and are enabled only on transition events. The home button logs a ModeQuit
 * analytics event for known game modes before returning to the main menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenGameHud : ScreenBase
{
	// [ RWD ]
	private Element _topBar;
	private Element _ltLogo;
	private ButtonBase _homeButton;
	private ButtonBase _trophyButton;
	private ButtonMusicToggle _muteButton;
	private DisplayTimer _timerDisplay;
	private DisplayStarBar _starBarDisplay;
	private DisplayStarBar _starBarDisplay3;
	private Element _debugString;
	private ButtonBase _skipButton;

	/// <summary>
	/// Set in _buildScreen. Buttons sit at this x plus 0, 65 and 130, one offset step apart.
	/// </summary>
	private float _buttonStartX;
	private const float _BUTTON_OFFSET_X = 65;

	public ScreenGameHud(SCREEN pId, Transform pParent, Camera pCamera)
		: base(pId, pParent, pCamera)
	{

	}

	protected override void _buildScreen()
	{
		// Example: a STAGE_WIDTH of 1000 gives 200, so home, trophy and mute land at x 200, 265
		// and 330.
		_buttonStartX = ConstantsApp.STAGE_WIDTH / 5;

		// [ UI ]
		_topBar = _elementManager.addElement(new Element(new ElementProp() { sprite = Manifest.Sprite.top_bar, y = -260 }));

		// addElement returns the element it adds, so the chain stores the inner logo sprite in
		// _ltLogo, not the 0.7-scaled container. Alpha changes and tweens act on the sprite.
		_ltLogo = _topBar.addElement(new Element(new ElementProp() { scale = 0.7f, x = -ConstantsApp.STAGE_CENTER_X + 60, y = 8, z = -1}))
			.addElement(new Element(new ElementProp() { sprite = Manifest.Sprite.lt_logo_small}));

		// The base click wall is resized to the top bar's sprite and moved to cover it.
		_clickWall.size = new Vector3(_topBar.spriteWidth, _topBar.spriteHeight, 1);
		_clickWall.center = new Vector3(0, 260, 8);

		_homeButton = _topBar.addElement(new ButtonBase(_tween, _camera, _clearButtonInput, new ElementProp() { sprite = Manifest.Sprite.home_btn, x = _buttonStartX, y = _topBar.spriteHeight / 2, z = -1 }));
		_homeButton.dispatcher.addEventListener(EVENT.CLICK, _onHomeButtonClicked);
		// Every top-bar button starts disabled. _onTransitionClosed and _onTransitionOpen enable
		// them later.
		_homeButton.disable();

		_trophyButton = _topBar.addElement(new ButtonBase(_tween, _camera, _clearButtonInput, new ElementProp() { sprite = Manifest.Sprite.trophy_btn, x = _buttonStartX + _BUTTON_OFFSET_X, y = _topBar.spriteHeight / 2, z = -1 }));
		_trophyButton.dispatcher.addEventListener(EVENT.CLICK, _onTrophiesButtonClicked);
		_trophyButton.disable();

		_muteButton = _topBar.addElement(new ButtonMusicToggle(_tween, _camera, _clearButtonInput, Manifest.Sprite.mute_off_btn, Manifest.Sprite.mute_on_btn, _buttonStartX + 130, _topBar.spriteHeight / 2, -1));
		_muteButton.disable();
		_muteButton.refreshIcon();

		_timerDisplay = _topBar.addElement(new DisplayTimer(_tween, -250, 35));
		// Hiding is done with alpha only. On "trophies" the trophy button is hidden and home
		// shifts one offset right into the trophy slot. Any unlisted location leaves everything
		// visible.
		string _state = SoltaRa.instance.getString(CLOUD.STRING_LOCATION);
		Debug.Log("[ScreenGameHud] Current Location: " + _state);
		switch(_state)
		{
			case "main_menu":
				_homeButton.alpha = 0;
				break;
			case "trophies":
				_trophyButton.alpha = 0;
				_homeButton.x += _BUTTON_OFFSET_X;
				break;
			case "fix_it_fast":
			case "tool_trivia":
				_ltLogo.alpha = 0;
				break;
		}
		// Both bars share one position. Show and hide pick the 3-star bar when INT_TOOLS_PER_ROUND
		// is 3 and the 5-star bar otherwise.
		_starBarDisplay = _topBar.addElement(new DisplayStarBar(5, _tween, -20, 35));
		_starBarDisplay3 = _topBar.addElement(new DisplayStarBar(3, _tween, -20, 35));

		// The skip button belongs to the element manager, not the top bar. It stays hidden and
		// disabled until SHOW_SKIP_BTN arrives.
		_skipButton = _elementManager.addElement(new ButtonBase(_tween, _camera, _clearButtonInput, new ElementProp() { sprite = Manifest.Sprite.ltsb_fastforward, x = _buttonStartX + 130, y = 205}));
		_skipButton.setOverrideScale(0.6f, 0.6f, 0.6f);
		_skipButton.dispatcher.addEventListener(EVENT.CLICK, _onSkipButtonPressed);
		_skipButton.disable();
		_skipButton.visible = false;
	}

	public override void dispose()
	{
		base.dispose();

		_topBar = null;
		_ltLogo = null;
		_homeButton = null;
		_trophyButton = null;
		_timerDisplay = null;
		_starBarDisplay = null;
		_starBarDisplay3 = null;
		_muteButton = null;
		_skipButton = null;
	}

	protected override void _addEventListeners()
	{
		// Every subscription here has a matching removal in _removeEventListeners. A new handler
		// must be added to both lists.
		base._addEventListeners();

		SoltaRa.instance.dispatcher.addEventListener(EVENT.SHOW_TIMER, _onShowTimer);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.START_TIMER, _onStartTimer);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.STOP_TIMER, _onStopTimer);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.HIDE_TIMER, _onHideTimer);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.TRANSITION_OPEN, _onTransitionOpen);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.DISABLE_HUD_BUTTONS, _onDisableButtons);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.SHOW_STAR_BAR, _onShowStarBar);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.HIDE_STAR_BAR, _onHideStarBar);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.SHOW_SKIP_BTN, _onShowSkipBtn);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.HIDE_SKIP_BTN, _onHideSkipBtn);
	}

	protected override void _removeEventListeners()
	{
		base._removeEventListeners();

		SoltaRa.instance.dispatcher.removeEventListener(EVENT.SHOW_TIMER, _onShowTimer);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.START_TIMER, _onStartTimer);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.STOP_TIMER, _onStopTimer);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.HIDE_TIMER, _onHideTimer);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.TRANSITION_OPEN, _onTransitionOpen);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.TRANSITION_CLOSED, _onTransitionClosed);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.DISABLE_HUD_BUTTONS, _onDisableButtons);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.SHOW_STAR_BAR, _onShowStarBar);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.HIDE_STAR_BAR, _onHideStarBar);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.SHOW_SKIP_BTN, _onShowSkipBtn);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.HIDE_SKIP_BTN, _onHideSkipBtn);
	}

	private void _onHomeButtonClicked(WMEvent pEvent)
	{
		// Clicks are ignored while already on the main menu.
		if (SoltaRa.instance.getString(CLOUD.STRING_LOCATION) != "main_menu")
		{
			var eventParams = new Dictionary<string, string>();
			// ModeQuit is logged only for the four mode locations. Any other location, such as
			// "trophies", skips analytics but still returns to the main menu.
			bool bsendEventProgress = true;
			switch (SoltaRa.instance.getString(CLOUD.STRING_LOCATION))
			{
				case "blueprints":
					eventParams.Add(PARAM_NAME.ModeName.ToString(), MODE_NAME.Blueprints.ToString());
					// A blueprint type is added only for the three listed values. Otherwise the
					// event carries just ModeName.
					switch (SoltaRa.instance.getString(CLOUD.STRING_BLUEPRINT_MODE))
					{
						case "bulldozer":
							eventParams.Add(PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.Bulldozer.ToString());
							break;
						case "racecar":
							eventParams.Add(PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.Racecar.ToString());
							break;
						case "monstertruck":
							eventParams.Add(PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.MonsterTruck.ToString());
							break;
					}
					break;
				case "freeplay":
					eventParams.Add(PARAM_NAME.ModeName.ToString(), MODE_NAME.Freeplay.ToString());
					break;
				case "tool_trivia":
					eventParams.Add(PARAM_NAME.ModeName.ToString(), MODE_NAME.ToolTrivia.ToString());
					// Exactly 3 tools per round maps to LittleBuilder; any other count maps to
					// BigBuilder.
					if (SoltaRa.instance.getInt(CLOUD.INT_TOOLS_PER_ROUND) == 3)
					{
						eventParams.Add(PARAM_NAME.Difficulty.ToString(), DIFFICULTY_TYPE.LittleBuilder.ToString());
					}
					else
					{
						eventParams.Add(PARAM_NAME.Difficulty.ToString(), DIFFICULTY_TYPE.BigBuilder.ToString());
					}
					break;
				case "fix_it_fast":
					eventParams.Add(PARAM_NAME.ModeName.ToString(), MODE_NAME.FixItFast.ToString());
					if (SoltaRa.instance.getInt(CLOUD.INT_TOOLS_PER_ROUND) == 3)
					{
						eventParams.Add(PARAM_NAME.Difficulty.ToString(), DIFFICULTY_TYPE.LittleBuilder.ToString());
					}
					else
					{
						eventParams.Add(PARAM_NAME.Difficulty.ToString(), DIFFICULTY_TYPE.BigBuilder.ToString());
					}
					break;
				default:
					bsendEventProgress = false;
					break;
			}
			if (bsendEventProgress)
			{
				ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.ModeQuit.ToString(), eventParams);
			}
			eventParams.Clear();
			eventParams = null;

			// The button is disabled before dispatching so repeat clicks cannot send
			// RETURN_TO_MAIN_MENU again until a transition re-enables it.
			_homeButton.disable();
			ConstantsEvent.dispatchFlowEvent(FLOW.RETURN_TO_MAIN_MENU);
		}
	}

	private void _onTrophiesButtonClicked(WMEvent pEvent)
	{
		_trophyButton.disable();
		ConstantsEvent.dispatchFlowEvent(FLOW.ENTER_TROPHY);
	}

	private void _onShowTimer(WMEvent pEvent)
	{
		// The "time" key is optional. Without it the timer shows using its own default.
		if (pEvent.data.ContainsKey("time"))
			_timerDisplay.show(pEvent.data.getFloat("time"));
		else
			_timerDisplay.show();

		// The logo bounces out when the timer appears and bounces back in _onHideTimer.
		WMTweenUtils.easeBounceOut(_ltLogo, _tween);
	}

	private void _onStartTimer(WMEvent pEvent)
	{
		if (pEvent.data.ContainsKey("time"))
			_timerDisplay.start(pEvent.data.getFloat("time"));
		else
			_timerDisplay.start();
	}

	private void _onSkipButtonPressed(WMEvent pEvent)
	{
		_skipButton.disable();
		// All clips stop before the skip sound plays, and only then is SKIP dispatched.
		SoltaRa.instance.sound.stopAllClips();
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_01", 1f, true, false, false, 1f);
		SoltaRa.instance.dispatcher.dispatchEvent(new WMEvent(EVENT.SKIP));
	}


	private void _onStopTimer(WMEvent pEvent)
	{
		_timerDisplay.stop();
	}

	private void _onHideTimer(WMEvent pEvent)
	{
		_timerDisplay.hide();
		WMTweenUtils.easeBounceIn(_ltLogo, _tween);
	}

	private void _onDisableButtons(WMEvent pEvent)
	{
		_homeButton.disable();
		_trophyButton.disable();
		_muteButton.disable();
	}

	private void _onShowStarBar(WMEvent pEvent)
	{
		// This uses the same count test as _onHideStarBar, so a show and a later hide reach the
		// same bar while the count is unchanged.
		if (SoltaRa.instance.getInt(CLOUD.INT_TOOLS_PER_ROUND) == 3)
		{
			_starBarDisplay3.show();
		}
		else
		{
			_starBarDisplay.show();
		}
	}

	private void _onHideStarBar(WMEvent pEvent)
	{
		if (SoltaRa.instance.getInt(CLOUD.INT_TOOLS_PER_ROUND) == 3)
		{
			_starBarDisplay3.hide();
		}
		else
		{
			_starBarDisplay.hide();
		}
	}

	private void _onShowSkipBtn(WMEvent pEvent)
	{
		_skipButton.visible = true;
		// The button becomes visible at once but accepts clicks only after the bounce-in tween
		// completes.
		WMTweenUtils.easeBounceIn(_skipButton, _tween).onComplete(_skipButton.enable);
	}

	private void _onHideSkipBtn(WMEvent pEvent)
	{
		_skipButton.disable();
		// It is disabled immediately and becomes invisible only after the bounce-out finishes.
		WMTweenUtils.easeBounceOut(_skipButton, _tween).onComplete(delegate() { _skipButton.visible = false; });
	}

	private void _onTransitionOpen(WMEvent pEvent)
	{
		// On "blueprints" the skip button is also shown. Passing null is accepted because
		// _onShowSkipBtn never reads its argument.
		switch (SoltaRa.instance.getString(CLOUD.STRING_LOCATION))
		{
			case "main_menu":
				_homeButton.alpha = 0;
				_homeButton.disable();
				break;
			case "blueprints":
				_homeButton.alpha = 1;
				_homeButton.enable();
				_onShowSkipBtn(null);
				break;
			default:
				_homeButton.alpha = 1;
				_homeButton.enable();
				break;
		}
	}

	private void _onTransitionClosed(WMEvent pEvent)
	{
		string _state = SoltaRa.instance.getString(CLOUD.STRING_LOCATION);

		switch (_state)
		{
			case "main_menu":
				_trophyButton.enable();
				break;
			case "trophies":
				_homeButton.enable();
				break;
			default:
				_homeButton.enable();
				_trophyButton.enable();
				break;
		}
		// Mute is enabled after every transition close, whatever the location.
		_muteButton.enable();
	}
}
