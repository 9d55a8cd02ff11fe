/*
 * Runs the title screen. It builds a top bar with a music toggle, a workbench, a logo, play and
 * privacy buttons and eight hidden tool characters, then staggers their entrance tweens when
 * opened. When the entrance finishes it dispatches the CONNECT_OPEN flow. The play and mute
 * buttons stay disabled until a CONNECT_CLOSE event enables them and starts the character timer.
 * From then on, update alternates a group scene (the hammer plus three other tools) with a single
 * weighted-random tool, each shown 8 seconds with 4-second gaps.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ScreenSplash: ScreenBase
{
	private Element _workBench;
	
	private Element _logo;
	private Element _topBar;
	private ButtonBase _playBtn;
	private ButtonBase _muteBtn;
	private PrivacyPolicyButton _privacyPolicyBtn;
	
	private HammerCharacter _hammerChar;
	private DrillCharacter _drillChar;
	private SocketWrenchCharacter _socketChar;
	private CrescentWrenchCharacter _crescentChar;
	private MeasuringTapeCharacter _tapeChar;
	private LevelCharacter _levelChar;
	private PhillipsHeadScrewdriverCharacter _phillipsChar;
	private FlatheadScrewdriverCharacter _flatheadChar;
	
	/// <summary>
	/// The three tools chosen for the current group scene; the hammer joins every group scene but
	/// is never stored in this list.
	/// </summary>
	private List<Character> _charsOnScreen;
	/// <summary>
	/// The tool shown in the last single scene, or null before the first one; it is left out of the
	/// next single-tool draw.
	/// </summary>
	private Character _lastSingleCharOnScreen;
	/// <summary>
	/// Seconds left before the next character step; zero means idle, which is why nothing animates
	/// until _onConnectClose sets it.
	/// </summary>
	private float _charTimer = 0;
	private const float _CHAR_OFF_TIME = 4;
	private const float _CHAR_ON_TIME = 8;
	private bool _isCharOnScreen = false;
	/// <summary>
	/// Picks group or single for the next scene; it flips only when a scene leaves, so scenes
	/// alternate group, single, group.
	/// </summary>
	private bool _isGroupCurrentAnimation = true;

	private const string _RANDOM_CHAR_WEIGHT_SESSION = "CHARACTER_WEIGHT_SESSION";

	public ScreenSplash(SCREEN pId, Transform pParent, Camera pCamera) : base(pId, pParent, pCamera)
	{
	}

	public override void dispose()
	{
		// The weight session is ended and the list cleared before base.dispose runs and before the
		// references are nulled.
		SoltaRa.instance.random.endWeight(_RANDOM_CHAR_WEIGHT_SESSION);
		_charsOnScreen.Clear();
		base.dispose();
		_workBench = null;
		_logo = null;
		_topBar = null;
		_playBtn = null;
		_muteBtn = null;
		
		_hammerChar = null;
		_drillChar = null;
		_socketChar = null;
		_crescentChar = null;
		_levelChar = null;
		_flatheadChar = null;
		_phillipsChar = null;
		_tapeChar = null;
		_charsOnScreen = null;
		_lastSingleCharOnScreen = null;
		
		_privacyPolicyBtn = null;
	}

	protected override void _buildScreen()
	{
		_topBar = _elementManager.addElement<Element>(new Element(new ElementProp()
		{
			sprite = Manifest.Sprite.top_bar,
			y = -260,
			z = -6,
			scale = 0
		}));

		_muteBtn = _topBar.addElement<ButtonMusicToggle>(new ButtonMusicToggle(_tween, _camera, _clearButtonInput,
			Manifest.Sprite.mute_off_btn, Manifest.Sprite.mute_on_btn, ConstantsApp.STAGE_WIDTH/2.5f, 35, -1));
		// _muteBtn is typed as ButtonBase, so the cast is needed to reach refreshIcon on the
		// toggle.
		_muteBtn.scale = 0;
		(_muteBtn as ButtonMusicToggle).refreshIcon();
		
		_topBar.render();
		
		_workBench = _elementManager.addElement<Element>(new Element(new ElementProp() {
			sprite = Manifest.Sprite.workbench_angle1_title,
			x = ConstantsApp.STAGE_WIDTH/6,
			y = 77.24138f,
			z = -1,
			alpha = 0
		}));
		
		_logo = _elementManager.addElement<Element>(new Element(new ElementProp()
		{
			sprite = Manifest.Sprite.lt_logo,
			x = -ConstantsApp.STAGE_WIDTH/3.15f,
			y = -60,
			z = -5,
			alpha = 0
		}));
		
		_playBtn = _elementManager.addElement<ButtonBase>(new ButtonBase(_tween, _camera, _clearButtonInput, new ElementProp()
		{
			sprite = Manifest.Sprite.play_btn,
			x = -ConstantsApp.STAGE_WIDTH/3.15f,
			y = 150,
			z = -5
		}));
		_playBtn.dispatcher.addEventListener(EVENT.CLICK, _onPlayBtnClicked);
		_playBtn.disable();
		
		_privacyPolicyBtn = _elementManager.addElement<PrivacyPolicyButton>(new PrivacyPolicyButton(_tween, _camera,
			_clearButtonInput, ConstantsApp.STAGE_WIDTH/2f - 100, 240, -10));
		_privacyPolicyBtn.scale = 0;
		_privacyPolicyBtn.dispatcher.addEventListener(EVENT.CLICK, _onPrivacyPolicyBtnClicked);
		
		// Characters start at the origin and are positioned only when a scene picks them; the
		// hammer uses scale 0.75, the rest 0.7.
		_hammerChar = _elementManager.addElement<HammerCharacter>(new HammerCharacter(null, 0, 0, -3, 0.75f));
		_drillChar = _elementManager.addElement<DrillCharacter>(new DrillCharacter(null, 0, 0, -3, 0.7f));
		_socketChar = _elementManager.addElement<SocketWrenchCharacter>(new SocketWrenchCharacter(null, 0, 0, -3, 0.7f));
		_crescentChar = _elementManager.addElement<CrescentWrenchCharacter>(new CrescentWrenchCharacter(null, 0, 0, -3, 0.7f));
		_levelChar = _elementManager.addElement<LevelCharacter>(new LevelCharacter(null, 0, 0, -3, 0.7f));
		_flatheadChar = _elementManager.addElement<FlatheadScrewdriverCharacter>(new FlatheadScrewdriverCharacter(null, 0, 0, -3, 0.7f));
		_phillipsChar = _elementManager.addElement<PhillipsHeadScrewdriverCharacter>(new PhillipsHeadScrewdriverCharacter(null, 0, 0, -3, 0.7f));
		_tapeChar = _elementManager.addElement<MeasuringTapeCharacter>(new MeasuringTapeCharacter(null, 0, 0, -3, 0.7f));

		_hammerChar.visible = false;
		_drillChar.visible = false;
		_socketChar.visible = false;
		_crescentChar.visible = false;
		_tapeChar.visible = false;
		_levelChar.visible = false;
		_flatheadChar.visible = false;
		_phillipsChar.visible = false;
		_phillipsChar.visible = false;
		
		// Screensaver char controls
		_charsOnScreen = new List<Character>();
		// The hammer gets weight 2 and every other tool weight 1, so out of a total of 9 the
		// hammer has a 2 in 9 share of a single-tool draw while all eight are in the session.
		SoltaRa.instance.random.startWeight(_RANDOM_CHAR_WEIGHT_SESSION);
		SoltaRa.instance.random.addWeight(_hammerChar, 2, _RANDOM_CHAR_WEIGHT_SESSION);
		SoltaRa.instance.random.addWeight(_drillChar, 1, _RANDOM_CHAR_WEIGHT_SESSION);
		SoltaRa.instance.random.addWeight(_socketChar, 1, _RANDOM_CHAR_WEIGHT_SESSION);
		SoltaRa.instance.random.addWeight(_crescentChar, 1, _RANDOM_CHAR_WEIGHT_SESSION);
		SoltaRa.instance.random.addWeight(_levelChar, 1, _RANDOM_CHAR_WEIGHT_SESSION);
		SoltaRa.instance.random.addWeight(_flatheadChar, 1, _RANDOM_CHAR_WEIGHT_SESSION);
		SoltaRa.instance.random.addWeight(_phillipsChar, 1, _RANDOM_CHAR_WEIGHT_SESSION);
		SoltaRa.instance.random.addWeight(_tapeChar, 1, _RANDOM_CHAR_WEIGHT_SESSION);
		
		// Runs base.update with no elapsed time; the character branch is skipped because
		// _charTimer is still 0.
		update(0);
		
		// Both buttons stay off until the CONNECT_CLOSE event reaches _onConnectClose.
		_playBtn.disable();
		_muteBtn.disable();
	}

	protected override void _addEventListeners()
	{
		// Paired with the removal in _removeEventListeners, so CONNECT_CLOSE is handled only while
		// this screen's listeners are attached.
		SoltaRa.instance.dispatcher.addEventListener(EVENT.CONNECT_CLOSE, _onConnectClose);
		base._addEventListeners();
	}

	protected override void _removeEventListeners()
	{
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.CONNECT_CLOSE, _onConnectClose);
		base._removeEventListeners();
	}
	
	private void _onPlayBtnClicked(WMEvent pEvent)
	{
		ConstantsEvent.dispatchFlowEvent(FLOW.SPLASH_CLOSE);
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_01", 1, true);
		// Disabled after the first click so repeated taps cannot dispatch SPLASH_CLOSE again.
		_playBtn.disable();
	}
	
	private void _onPrivacyPolicyBtnClicked(WMEvent pEvent)
	{
		// Clicks are ignored while another screen is above this one or while this one is not fully
		// open.
		if (!isOnTop || _state != SCREEN_STATE.OPEN) {
			return;
		}
		
		ConstantsEvent.dispatchFlowEvent(FLOW.OPEN_PRIVACY_POLICY);
	}

	protected override void _openScreen()
	{
		// Entrances are staggered from a 1-second start: top bar at 1.0, workbench at 1.15, logo
		// at 1.45, play and privacy buttons at 1.8, mute button at 1.95 seconds. Alpha and scale
		// are set after each tween is scheduled because _buildScreen created these elements
		// hidden.
		float _delay = 1;
		WMTweenUtils.easeSlideInFromDir(_topBar, _tween, TWEEN_DIR.LEFT, _delay);
		_topBar.alpha = 1;
		_topBar.scale = 1;

		_delay += 0.15f;
		WMTweenUtils.easeSlideInFromDir(_workBench, _tween, TWEEN_DIR.BOTTOM, _delay);
		_workBench.alpha = 1;

		_delay += 0.30f;
		WMTweenUtils.easeSlideInFromDir(_logo, _tween, TWEEN_DIR.LEFT, _delay);
		_logo.alpha = 1;

		_delay += 0.35f;
		WMTweenUtils.easeBounceIn(_playBtn, _tween, true, _delay);
		WMTweenUtils.easeBounceIn(_privacyPolicyBtn, _tween, true, _delay);

		_delay += 0.15f;
		// The mute button starts last, so its completion marks the end of the whole entrance.
		WMTweenUtils.easeBounceIn(_muteBtn, _tween, true, _delay).onComplete(_onOpenComplete);
	}
	
	protected override void _onOpenComplete()
	{
		// CONNECT_OPEN is dispatched before the base completion handler runs.
		ConstantsEvent.dispatchFlowEvent(FLOW.CONNECT_OPEN);
		base._onOpenComplete();
	}
	
	private void _onConnectClose(WMEvent pEvent)
	{
		_playBtn.enable();
		_muteBtn.enable();
		// Starts the scene cycle; the first group scene appears after _CHAR_OFF_TIME, 4 seconds.
		_charTimer = _CHAR_OFF_TIME;
	}

	public override void update(float dt)
	{
		base.update(dt);
		
		// Trace from _onConnectClose: after 4 s the group scene enters (timer 8). After 8 s it
		// leaves and the flag flips to single (timer 4). After 4 s a single tool enters (timer 8).
		// After 8 s it leaves and the flag flips back. Each branch resets _charTimer to a positive
		// value, so the countdown keeps running once started.
		if (_charTimer > 0) {
			_charTimer -= dt;
			if (_charTimer <= 0) {
				if (_isCharOnScreen) {
					if (_isGroupCurrentAnimation) {
						_groupIdleLeave();
					} else {
						_leaveCharacter();
					}
					_isGroupCurrentAnimation = !_isGroupCurrentAnimation;
				} else {
					if (_isGroupCurrentAnimation) {
						_runGroupIdleAnim();
					} else {
						_runCharacterAnim();
					}
				}
			}
		}
	}

	private void _runGroupIdleAnim()
	{
		_charsOnScreen.Clear();
		// Only these four tools can join a group scene; the drill, level and tape appear only in
		// single scenes.
		List<Character> _possibleChoices = new List<Character>();
		_possibleChoices.Add(_socketChar);
		_possibleChoices.Add(_phillipsChar);
		_possibleChoices.Add(_flatheadChar);
		_possibleChoices.Add(_crescentChar);
		
		
		// Each pick removes its index, so the three tools are distinct; the upper bound passed is
		// Count-1, shrinking 3, 2, 1 over the three picks.
		while (_charsOnScreen.Count < 3) {
			int _randomIndex = SoltaRa.instance.random.getRandomInt(0, _possibleChoices.Count-1);
			_charsOnScreen.Add(_possibleChoices[_randomIndex]);
			_possibleChoices.RemoveAt(_randomIndex);
		}
		
		_possibleChoices.Clear();
		_possibleChoices = null;
		
		// The hammer enters waving on the left. The three picks take fixed slots at STAGE_CENTER_X
		// divided by 5, 1.9 and 1.2, the first with facing 1 and the others -1. Each has a
		// slightly different z so they layer.
		_hammerChar.pos.to(-ConstantsApp.STAGE_CENTER_X/3.8f, 365, -3.3f);
		_hammerChar.setFacing(1);
		_hammerChar.enterBelowAndWave();
		
		_charsOnScreen[0].pos.to((ConstantsApp.STAGE_CENTER_X/5), 420, -3.1f);
		_charsOnScreen[0].setFacing(1);
		_charsOnScreen[0].enterBelow();
		
		_charsOnScreen[1].pos.to((ConstantsApp.STAGE_CENTER_X/1.9f), 420, -3);
		_charsOnScreen[1].setFacing(-1);
		_charsOnScreen[1].enterBelow();
		
		_charsOnScreen[2].pos.to((ConstantsApp.STAGE_CENTER_X/1.2f), 420, -3.2f);
		_charsOnScreen[2].setFacing(-1);
		_charsOnScreen[2].enterBelow();
		
		_hammerChar.visible = true;
		_charsOnScreen[0].visible = true;
		_charsOnScreen[1].visible = true;
		_charsOnScreen[2].visible = true;
		
		_isCharOnScreen = true;
		_charTimer = _CHAR_ON_TIME;
	}
	
	private void _runCharacterAnim()
	{
		// The previous single tool's weight is removed before the draw and restored afterward with
		// its _buildScreen weight (2 for the hammer, 1 otherwise). The draw is therefore made
		// without it, and the same tool is not picked twice in a row.
		Character _lastChar = _lastSingleCharOnScreen;
		if (_lastChar != null) {
			SoltaRa.instance.random.removeWeight(_lastChar, _RANDOM_CHAR_WEIGHT_SESSION);
		}
		_lastSingleCharOnScreen = SoltaRa.instance.random.getWeight<Character>(_RANDOM_CHAR_WEIGHT_SESSION);
		if (_lastChar != null) {
			int _weight = _lastChar == _hammerChar ? 2 : 1;
			SoltaRa.instance.random.addWeight(_lastChar, _weight, _RANDOM_CHAR_WEIGHT_SESSION);
			_lastChar = null;
		}
		
		// Baseline height is 320; the tape is placed at 240 and the hammer at 380.
		float _yOffset = 320;
		if (_lastSingleCharOnScreen == _tapeChar) {
			_yOffset = 240;
		} else if (_lastSingleCharOnScreen == _hammerChar) {
			_yOffset = 380;
		}
		
		_lastSingleCharOnScreen.pos.to((ConstantsApp.STAGE_CENTER_X/1.9f), _yOffset, -3);
		_lastSingleCharOnScreen.setFacing(-1);
		_lastSingleCharOnScreen.enterBelowAndWave();
		_lastSingleCharOnScreen.visible = true;
		
		_isCharOnScreen = true;
		_charTimer = _CHAR_ON_TIME;
	}
	
	private void _groupIdleLeave()
	{
		foreach (Character _char in _charsOnScreen) {
			_char.leaveBelow();
		}
		// The hammer leaves too, because every group scene brings it on.
		_hammerChar.leaveBelow();
		
		_isCharOnScreen = false;
		_charTimer = _CHAR_OFF_TIME;
	}
	
	private void _leaveCharacter()
	{
		_lastSingleCharOnScreen.leaveBelow();
		
		_isCharOnScreen = false;
		_charTimer = _CHAR_OFF_TIME;
	}
}
