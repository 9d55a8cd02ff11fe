/*
 * Boots the app and runs its screen-and-world flow as a Unity component. Start wires up persistent
 * scene objects, the UI camera, the screen manager, saved data, default cloud values and event
 * listeners, then opens the first screens. Flow events are queued by _onFlowEvent and drained once
 * per frame by _runFlowStack, after Update has ticked every subsystem. A mode change sets
 * _worldTransitionState and opens the transition screen; its opened event swaps the World, then
 * TRANSITION_EVENT rearranges screens for that same state, and its closed event can chain on to
 * the connect screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Main : MonoBehaviour {
	/// <summary>
	/// Decides where a disconnect sends the user: INITIAL becomes SPLASH when the connect screen
	/// closes, and SPLASH_CLOSE sets MAIN_MENU.
	/// </summary>
	public enum CONNECTION_DESTINATION { INITIAL, SPLASH, MAIN_MENU }
	/// <summary>
	/// Drives both _onEventTransitionOpened and _resolveTransitionFlowEvent, so a state must be set
	/// before TRANSITION_OPEN is dispatched.
	/// </summary>
	public enum WORLD_TRANSITION_STATE { NONE, TO_SPLASH, TO_SIMULATION_USERS, TO_APP_INTRO, TO_BLUEPRINTS, TO_TOOL_TRIVIA, TO_FIX_IT_FAST, TO_FREE_PLAY, TO_MENU_FROM_WORLD, TO_MENUS, TO_TROPHY, TO_BLUEPRINT_SELECTION, TO_TRIVIA_SELECTION, TO_MENUS_CONNECTING }
	private World _world;
	private WMScreenManager _ui;
	private Camera _uiCamera;
	/// <summary>
	/// Used as a first-in, first-out queue: new flows are appended and _runFlowStack always takes
	/// index 0.
	/// </summary>
	private List<FLOW> _flowStack;
	/// <summary>
	/// Mirrored into the cloud as INT_WORLD_TRANSITION_STATE by _setWorldTransitionState, so only
	/// change it through that method.
	/// </summary>
	private WORLD_TRANSITION_STATE _worldTransitionState;
	private CONNECTION_DESTINATION _connectionDestination;
	
	// flurry analytics keys
	private const string _IOS_FLURRY_KEY = "YOUR_IOS_FLURRY_KEY";
	private const string _ANDROID_FLURRY_KEY = "YOUR_ANDROID_FLURRY_KEY";
	
	public Main() { 	
	}
	
	// Use this for initialization
	void Awake() {
		// Awake runs before Start on every component, so the API interface is set up before any of
		// the setup below.
		WorkbenchApiInterface.instance.Awake();
	}
	
	void Start() {
		// set up some global stuff 	
		GameObject vRootContent = GameObject.Find("RootContent");
		GameObject vUIContent = GameObject.Find("UIContent");	
		// Keeps the content roots alive across scene loads; a missing root is skipped rather than
		// failing.
		if(vRootContent != null) DontDestroyOnLoad(vRootContent);
		if(vUIContent != null) DontDestroyOnLoad(vUIContent);									
		// Stops the device screen from dimming while the app runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// get the uti camera for measurements 	
		GameObject vUIGameObject = GameObject.Find("UICamera");
		if(vUIGameObject != null) _uiCamera = vUIGameObject.GetComponent<Camera>();
		if(vUIGameObject == null || _uiCamera == null) Debug.Log("[Main] (Start) Can't find UI Camera!");
		vUIGameObject = null;
	
		// instantiate our ui	
		_ui = new WMScreenManager();
		// The queue must exist before listeners are added at _addEventListeners, since
		// _onFlowEvent writes to it.
		_flowStack = new List<FLOW>();
		_checkViewportSize();
		
		// now load our save file (if there is one)
		SaveData.Load();
		
		// save off our game object for sound as a default,
		// audio sources need a game object to play clip objects
		SoltaRa.instance.sound.setGameObject(this.gameObject);
		// load our preferences
		ConstantsApp.loadPreferences();		
		// Runs before the first _setWorldTransitionState call, so that call copies the default
		// "loading" into STRING_LAST_LOCATION.
		_setDefaults();
		_addEventListeners();
		_registerScreens();
		SoltaRa.instance.localization.parseLocalization();		
		// The starting destination is INITIAL, so a connect screen closed during startup moves it
		// on to SPLASH.
		_setConnectionDestination(CONNECTION_DESTINATION.INITIAL);
		_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_SPLASH);
				
		// start flurry analytics
		ConstantsApp.requestAnalytics().SetLogLevel(Analytics.LogLevel.All);
		// Passes both platform keys to the session start.
		ConstantsApp.requestAnalytics().StartSession(_IOS_FLURRY_KEY, _ANDROID_FLURRY_KEY);
		

		// setup our first screeens
		_openFirstScreen();		
	}
	
	void OnApplicationFocus(bool pFlagFocus) {
		// The focus flag is not forwarded, so listeners receive the same event on focus gain and
		// focus loss.
		SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.ON_APPLICATION_FOCUS));
	}
	
	void OnApplicationPause(bool pFlagPause) {
	}
	
	void OnApplicationQuit() {
		// Persists the save data only on quit; pausing does nothing here.
		SaveData.Save();
	}
	
	void OnEnable() {
		// enable touch and whatnot
		SoltaRa.instance.input.enable();
	}
	
	void OnDisable() {	
		// disable touch and whatnot
		SoltaRa.instance.input.disable();
	}

	private void _openFirstScreen() {
		// Screens are registered in _registerScreens before this first open, so every id used here
		// has a type.
		_ui.openScreen(SCREEN.BACKGROUND_SPLASH, true);
		_ui.openScreen(SCREEN.LOADING, true);
		_ui.openOverlay(SCREEN.DEBUG_OVERLAY, true);
	}
	
	/// <summary>
	/// Order matters each frame: viewport first, so later code sees the current STAGE_WIDTH;
	/// subsystems and the world next; flags and the flow queue last, so flows raised during this
	/// frame's updates run before the next frame.
	/// </summary>
	void Update () {
		// The world uses scaled time while UI, toys and cloud use unscaled time, so menus keep
		// animating when Time.timeScale is zero.
		float vDelta = Time.deltaTime;
		float vUnscaledDelta = Time.unscaledDeltaTime;
		// Resets the shared button depth-test result every frame so a hit from the last frame is
		// not reused.
		ButtonBase.doDepthTest = true;
		ButtonBase.depthResult = null;
		// first make sure our camera sizes are correct
		_checkViewportSize();
		
		// update toys
		ToyManager.instance.update();
		UpdateInterface.instance.update(vUnscaledDelta);
		// update cloud
		SoltaRa.instance.update(vUnscaledDelta);
		// update all of our user interfaces
		if(_ui != null) _ui.update(vUnscaledDelta);
		// update the world
		if(_world != null) _world.update(vDelta);

		// check our main flags
		_checkFlags();
		// Drained after _checkFlags so a flow queued there is executed in the same frame.
		_runFlowStack();
	}
	
	/// <summary>
	/// Starts the world only after it reports loading done; _gotoAndPlayGame calls it directly when
	/// loading is already complete.
	/// </summary>
	private void _onWorldFinishedLoading(WMEvent pEvent) {
		_world.start();
	}
	
	/// <summary>
	/// Compares screen pixels per stage unit on each axis; pMax true picks the larger ratio (fill),
	/// false the smaller (fit). Example: 1024 by 768 pixels with STAGE_WIDTH 512 gives 2.0 and
	/// 1.371, so max returns 2.0 and min 1.371. The 560 matches twice the orthographic size set in
	/// _checkViewportSize.
	/// </summary>
	private float _getScaleRatio(bool pMax) {
		float vRatioMinX = Screen.width / ConstantsApp.STAGE_WIDTH;
		float vRatioMinY = Screen.height / 560.0f;
		if(pMax) {
			return (vRatioMinX > vRatioMinY) ? vRatioMinX : vRatioMinY;
		}else {
			return (vRatioMinX < vRatioMinY) ? vRatioMinX : vRatioMinY;
		}
	}

	private void _registerScreens(){
		_ui.addScreen(SCREEN.SPLASH, typeof(ScreenSplash));
		_ui.addScreen(SCREEN.BACKGROUND_WORLD, typeof(ScreenWorldBackground));
		_ui.addScreen(SCREEN.BACKGROUND_SPLASH, typeof(ScreenSplashBackground));
		_ui.addScreen(SCREEN.BACKGROUND_BLUEPRINTS, typeof(ScreenBlueprintsBackground));
		_ui.addScreen(SCREEN.APP_INTRO_HUD, typeof(ScreenAppIntroHud));
		_ui.addScreen(SCREEN.GAME_HUD, typeof(ScreenGameHud));
		_ui.addScreen(SCREEN.MENU_MAIN, typeof(ScreenMenuMain));
		_ui.addScreen(SCREEN.HELP, typeof(ScreenHelp));
		_ui.addScreen(SCREEN.QUIT_CONFIRM, typeof(ScreenQuitConfirm));
		_ui.addScreen(SCREEN.LOADING, typeof(ScreenLoading));
		_ui.addScreen(SCREEN.TRANSITION, typeof(ScreenTransition));
		_ui.addScreen(SCREEN.SIMULATION_USERS, typeof(ScreenSimulatorUsers));
		_ui.addScreen(SCREEN.STICKERBOARD, typeof(ScreenStickerboard));
		_ui.addScreen(SCREEN.TROPHIES, typeof(ScreenTrophies));
		_ui.addScreen(SCREEN.BLUEPRINT_SELECTION, typeof(ScreenBlueprintSelection));
		_ui.addScreen(SCREEN.TRIVIA_SELECTION, typeof(ScreenTriviaSelection));		
		_ui.addScreen(SCREEN.PLAY_AGAIN, typeof(ScreenPlayAgain));
		_ui.addScreen(SCREEN.FTUE_CONNECT_OR_INFO, typeof(ScreenFtue));
		_ui.addScreen(SCREEN.CONNECT, typeof(ScreenConnect));
		_ui.addScreen(SCREEN.DEBUG_OVERLAY, typeof(OverlayDebug));
		_ui.addScreen(SCREEN.BLE, typeof(ScreenBLE));
		_ui.addScreen(SCREEN.AGE_GATE, typeof(ScreenAgeGate));
		_ui.addScreen(SCREEN.PRIVACY_POLICY, typeof(ScreenPrivacyPolicy));
	}
	
	/// <summary>
	/// Resets per-session cloud values and audio levels; the score and high score start at zero
	/// here on every launch.
	/// </summary>
	private void _setDefaults() {
		SoltaRa.instance.setInt(CLOUD.INT_SCORE, 0);
		SoltaRa.instance.setInt(CLOUD.INT_HIGH_SCORE, 0);
		// default number of tools in a round
		SoltaRa.instance.setInt(CLOUD.INT_TOOLS_PER_ROUND, 5);
		// load and update (also called stage) progress
		SoltaRa.instance.setFloat(CLOUD.FLOAT_LOAD_PROGRESS, 0);
		SoltaRa.instance.setFloat(CLOUD.FLOAT_UPDATE_PROGRESS, 0);
		// where we are in the world (stage grid, game player, main_menu, etc)
		SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "loading");
		SoltaRa.instance.setString(CLOUD.STRING_LAST_LOCATION, "loading");
		
		SoltaRa.instance.setString(CLOUD.TO_MODE, String.Empty);
		
		SoltaRa.instance.setBool(CLOUD.BOOL_NEW_TROPHY, false);
		
		// sound global volume
		SoltaRa.instance.sound.musicVolume = 1;
		SoltaRa.instance.sound.soundVolume = 1;		
		// Passes 0.4 with six music track paths and 0.25 with the fifth track alone.
		SoltaRa.instance.sound.setDefaultMusicVolume(
			0.4f,
			"Sound/music/Music_APP_01",
			"Sound/music/Music_APP_02",
			"Sound/music/Music_APP_03",
			"Sound/music/Music_APP_04",
			"Sound/music/Music_APP_06",
			"Sound/music/Music_APP_07");
		SoltaRa.instance.sound.setDefaultMusicVolume(0.25f, "Sound/music/Music_APP_05");
	}
	
	/// <summary>
	/// Clears the flag before dispatching so one lose is reported once rather than every frame.
	/// </summary>
	private void _checkFlags() {
		if(SoltaRa.instance.getBool(CLOUD.BOOL_GAME_LOSE)){
			SoltaRa.instance.setBool(CLOUD.BOOL_GAME_LOSE, false);
			ConstantsEvent.dispatchFlowEvent(FLOW.GAME_LOSE);
		}
	}
	
	private void _checkViewportSize() {		
		// An orthographic size of 280 fixes the visible height at 560 world units whatever the
		// screen resolution, so only the width varies with aspect ratio.
		_uiCamera.orthographicSize = 280f;
		// Doubling the top-right viewport corner gives full width and height when the camera is
		// centred on the origin. Example: a 16:9 screen yields a width of about 995.6.
		Vector2 vSize = _uiCamera.ViewportToWorldPoint(Vector3.one) * 2;
		// Resizes and fires VIEWPORT_RESIZE only when the width differs, so calling this every
		// frame is cheap after the first match.
		if(vSize.x != ConstantsApp.STAGE_WIDTH) {
			_calcViewportSize(vSize);
			SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.VIEWPORT_RESIZE));
		}
	}
	
	/// <summary>
	/// Stores the width and half of it as the horizontal centre; for a width of 995.6 the centre
	/// becomes 497.8.
	/// </summary>
	private void _calcViewportSize(Vector2 tScreenWidth) {
		ConstantsApp.STAGE_WIDTH = tScreenWidth.x;
		ConstantsApp.STAGE_CENTER_X = tScreenWidth.x * 0.5f;
	}
	
	// set up our flow events
	private void _addEventListeners() {
		// Input and the three flow-related events are the only hooks; FLOW events go through the
		// queue, while transition events run immediately.
		SoltaRa.instance.input.inputEvent += _onEventInput;
		SoltaRa.instance.dispatcher.addEventListener(EVENT.FLOW, _onFlowEvent);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.TRANSITION_OPEN, _onEventTransitionOpened);		
		SoltaRa.instance.dispatcher.addEventListener(EVENT.TRANSITION_CLOSED, _onEventTransitionClosed);				
	}
	
	/// <summary>
	/// Count is checked again on each pass, so entries appended while a flow executes are also
	/// processed in this call, in arrival order.
	/// </summary>
	private void _runFlowStack() {
		while(_flowStack.Count > 0) {
			// Executed before removal, so index 0 stays the current entry; an early return inside
			// _executeFlowStack still lets the entry be removed.
			_executeFlowStack(_flowStack[0]);
			_flowStack.RemoveAt(0);
		}
	}
		
	// listening for events that could change our world or ui
	private void _onFlowEvent(WMEvent pEvent) {		
		// Every event is queued, including duplicates, so the same flow sent twice runs twice.
		_flowStack.Add(((FLOW)pEvent.data.getInt("id")));		
	}
	
	/// <summary>
	/// Maps each flow id to screen opens and closes or to a new transition state followed by
	/// another flow; ids without a case only log.
	/// </summary>
	private void _executeFlowStack(FLOW pFlow){
		switch(pFlow) {
		case FLOW.LOADING_OPEN:
			_ui.openScreen(SCREEN.LOADING);
			break;
		case FLOW.LOADING_CLOSE:			
			_ui.closeScreen(SCREEN.LOADING, true);
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_SPLASH);			

			// SaveData.Load ran in Start, so this reads the loaded save or its defaults.
			if (SaveData.savedGame.firstTimePlay)
			{
				Debug.Log("FTUE not finished, opening screen");
				_ui.openScreen(SCREEN.FTUE_CONNECT_OR_INFO);
			}
			else
			{
				Debug.Log("FTUE finished, going straight to splash");
				_ui.openScreen(SCREEN.SPLASH, true);
			}
			break;
		case FLOW.BLE_OPEN:
			_ui.openScreen(SCREEN.BLE);
			break;
		case FLOW.BLE_CLOSE:			
			_ui.closeScreen(SCREEN.BLE, true);
			break;
		case FLOW.SPLASH_OPEN:
			_ui.openScreen(SCREEN.SPLASH);
			break;
		case FLOW.SPLASH_CLOSE:
			// Leaving the splash moves the disconnect target to the main menu before the app intro
			// transition starts.
			_setConnectionDestination(CONNECTION_DESTINATION.MAIN_MENU);
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_APP_INTRO);
			ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_OPEN);
			break;
		case FLOW.FTUE_OPEN:
			_ui.openScreen(SCREEN.FTUE_CONNECT_OR_INFO);
			break;
		case FLOW.FTUE_CLOSE:			
			_ui.closeScreen(SCREEN.FTUE_CONNECT_OR_INFO, true);			
			break;
		case FLOW.CONNECT_OPEN:
			_ui.openScreen(SCREEN.CONNECT);
			break;
		case FLOW.CONNECT_CLOSE:		
			// Only INITIAL advances; SPLASH and MAIN_MENU stay as they are when the connect screen
			// closes.
			switch(_connectionDestination) {
			case CONNECTION_DESTINATION.INITIAL:
				_setConnectionDestination(CONNECTION_DESTINATION.SPLASH);
				break;
			}
			_ui.closeScreen(SCREEN.CONNECT, true);
			break;
		case FLOW.AGE_GATE_OPEN:
			_ui.openScreen(SCREEN.AGE_GATE);
			break;
		case FLOW.AGE_GATE_CLOSE:
		case FLOW.AGE_GATE_SUCCESS_CLOSE:
			_ui.closeScreen(SCREEN.AGE_GATE, true);
			break;
		case FLOW.DISCONNECT:
			// The shared flag keeps a second disconnect from restarting the connect flow while one
			// is in progress.
			if(ScreenConnect.doingConnectFlow == true) return;
		
			ScreenConnect.doingConnectFlow = true;
			switch(_connectionDestination) {
			case CONNECTION_DESTINATION.SPLASH:
				ConstantsEvent.dispatchFlowEvent(FLOW.CONNECT_OPEN);
				break;
			// From the main menu the connect screen is not opened directly; the menu transition
			// runs first and _onEventTransitionClosed opens it once the transition screen has
			// closed.
			case CONNECTION_DESTINATION.MAIN_MENU:
				_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_MENUS_CONNECTING);
				ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_OPEN);
				break;
			}
			break;
		case FLOW.OPEN_PRIVACY_POLICY:
			_ui.openScreen(SCREEN.PRIVACY_POLICY);
			break;
		case FLOW.CLOSE_PRIVACY_POLICY:
			_ui.closeScreen(SCREEN.PRIVACY_POLICY);
			break;
			
		case FLOW.APP_INTRO_ENTER:
			ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_OPEN);			
			break;
		case FLOW.APP_INTRO_CLOSE:
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_MENUS);
			ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_OPEN);			
			break;
		case FLOW.TRANSITION_OPEN:
			_ui.openScreen(SCREEN.TRANSITION);
			break;
		case FLOW.TRANSITION_EVENT:
			_resolveTransitionFlowEvent();			
			break;
		case FLOW.SIMULATOR_USERS_OPEN:
			_ui.openScreen(SCREEN.SIMULATION_USERS);
			break;
		case FLOW.SIMULATOR_USERS_CLOSE:
			_ui.closeScreen(SCREEN.SIMULATION_USERS, true);
			break;
		case FLOW.STICKERBOARD_OPEN:
			_ui.openScreen(SCREEN.STICKERBOARD);
			_ui.openScreen(SCREEN.GAME_HUD);
			break;
		case FLOW.STICKERBOARD_CLOSE:
			_ui.closeScreen(SCREEN.STICKERBOARD, true);
			break;
		case FLOW.MAIN_MENU_CLOSE:
			// Chooses the next transition from the requested mode string; FIX_IT_FAST also goes to
			// the trivia selection state.
			switch(SoltaRa.instance.getString(CLOUD.TO_MODE)) {			
			case "TOOL_TRIVIA":
				_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_TRIVIA_SELECTION);
				break;
			case "BLUEPRINTS":
				_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_BLUEPRINT_SELECTION);
				break;
			case "FIX_IT_FAST":
				_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_TRIVIA_SELECTION);
				break;
			case "FREE_PLAY":
				_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_FREE_PLAY);
				break;
			// An empty TO_MODE, the default from _setDefaults, or any unknown value leads to the
			// trophies.
			default:
				_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_TROPHY);
				break;
			}
			ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_OPEN);
			break;
		case FLOW.RETURN_TO_MAIN_MENU:
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_MENUS);
			ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_OPEN);
			break;
		case FLOW.ENTER_BLUEPRINTS:
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_BLUEPRINTS);
			// PRIME_WORLD opens the transition screen just as TRANSITION_OPEN does, so the world
			// swap follows the same opened-event path.
			ConstantsEvent.dispatchFlowEvent(FLOW.PRIME_WORLD);
			break;
		case FLOW.ENTER_TOOL_TRIVIA:
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_TOOL_TRIVIA);
			ConstantsEvent.dispatchFlowEvent(FLOW.PRIME_WORLD);
			break;
		case FLOW.ENTER_FIX_IT_FAST:
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_FIX_IT_FAST);
			ConstantsEvent.dispatchFlowEvent(FLOW.PRIME_WORLD);
			break;
		case FLOW.ENTER_FREE_PLAY:
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_FREE_PLAY);
			ConstantsEvent.dispatchFlowEvent(FLOW.PRIME_WORLD);
			break;
		case FLOW.BLUEPRINT_SELECTION_CLOSE:
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_BLUEPRINTS);
			ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_OPEN);
			break;
		case FLOW.TRIVIA_SELECTION_CLOSE:
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_TOOL_TRIVIA);
			ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_OPEN);
			break;
		case FLOW.FIX_IT_FAST_SELECTION_CLOSE:
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_FIX_IT_FAST);
			ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_OPEN);
			break;
		case FLOW.ENTER_TROPHY:
			_setWorldTransitionState(WORLD_TRANSITION_STATE.TO_TROPHY);
			ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_OPEN);
			break;
		case FLOW.HELP_OPEN:
			_ui.openScreen(SCREEN.HELP);
			break;
		case FLOW.HELP_CLOSE:			
			_ui.closeScreen(SCREEN.HELP, true);			
			break;
		case FLOW.PLAY_AGAIN_OPEN:
			_ui.openScreen(SCREEN.PLAY_AGAIN);
			break;
		case FLOW.PLAY_AGAIN_CLOSE:			
			_ui.closeScreen(SCREEN.PLAY_AGAIN, true);			
			break;
		case FLOW.QUIT_CONFIRM_OPEN:
			_ui.openScreen(SCREEN.QUIT_CONFIRM);
			break;
		case FLOW.QUIT_CONFIRM_CLOSE:			
			_ui.closeScreen(SCREEN.QUIT_CONFIRM, true);			
			break;			
		// _stopGame nulls _world and the transition builds a new one for the current mode.
		// Resetting the score and clearing GAME_ENDED first means the new game starts from zero.
		case FLOW.END_GAME_CLOSE:
			_stopGame();
			_resetGameResults();
			SoltaRa.instance.setBool(CLOUD.BOOL_GAME_ENDED, false);
			ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_OPEN);
			break;
		// Opening the transition screen is what leads on to _onEventTransitionOpened for the state
		// set just before.
		case FLOW.PRIME_WORLD:		
			_ui.openScreen(SCREEN.TRANSITION);
			break;
		case FLOW.START_WORLD:		
			// START_WORLD depends on a transition having built _world first; otherwise it only
			// logs.
			if(_world != null) {
				_world.start();
			}else {
				Debug.Log("World is null.");
			}
			break;
		default:
			Debug.Log("Unhandled flow event " + pFlow);
			break;
		}
	}

	/// <summary>
	/// Builds a base World only when none exists and starts it at once if it finished loading
	/// inside its constructor.
	/// </summary>
	private void _gotoAndPlayGame() {
		if(_world == null) {
			_world = new World();
			if(_world.loadComplete) {
				_onWorldFinishedLoading(null);
			}
		}
	}

	/// <summary>
	/// Disposes the current world before creating the next one so a single world is live at a time,
	/// and sets music per mode. Every state, including unmatched ones, ends by queuing
	/// TRANSITION_EVENT.
	/// </summary>
	private void _onEventTransitionOpened(WMEvent pEvent) {
		switch(_worldTransitionState) {
		case WORLD_TRANSITION_STATE.TO_APP_INTRO:			
			if(_world != null) {
			 	_world.dispose();
			}
			_world = new WorldAppIntro();
			break;
		case WORLD_TRANSITION_STATE.TO_BLUEPRINTS:
			if(_world != null) {
				_world.dispose();
			}
			// Blueprints stop the music without queueing a new track.
			SoltaRa.instance.sound.stopMusic();
			_world = new WorldBlueprints();
			break;
		case WORLD_TRANSITION_STATE.TO_TOOL_TRIVIA:
			if(_world != null) {
				_world.dispose();
			}
			SoltaRa.instance.sound.stopMusic();
			SoltaRa.instance.sound.queueMusic("Sound/music/Music_APP_04", true);
			_world = new WorldToolTrivia();
			break;
		case WORLD_TRANSITION_STATE.TO_FIX_IT_FAST:
			if(_world != null) {
				_world.dispose();
			}
			SoltaRa.instance.sound.stopMusic();
			SoltaRa.instance.sound.queueMusic("Sound/music/Music_APP_03", true);
			_world = new WorldFixItFast();
			break;
		case WORLD_TRANSITION_STATE.TO_FREE_PLAY:
			if(_world != null) {
				_world.dispose();
			}
			SoltaRa.instance.sound.stopMusic();
			SoltaRa.instance.sound.queueMusic("Sound/music/Music_APP_02", true);
			_world = new WorldFreePlay();
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "freeplay");
			break;		
		case WORLD_TRANSITION_STATE.TO_MENUS:
		case WORLD_TRANSITION_STATE.TO_MENUS_CONNECTING:
			_stopGame();
			// STRING_LAST_LOCATION holds where the user was before this transition, so returning
			// from the app intro or blueprint selection keeps the current track at volume 0.4
			// instead of restarting the menu music.
			if(SoltaRa.instance.getString(CLOUD.STRING_LAST_LOCATION) == "app_intro" || SoltaRa.instance.getString(CLOUD.STRING_LAST_LOCATION) == "blueprint_selection"){
				SoltaRa.instance.sound.musicVolume = 0.4f;
			} else {
				SoltaRa.instance.sound.stopMusic();
				SoltaRa.instance.sound.queueMusic("Sound/music/Music_APP_01", true);
			}
			_ui.changeScreenTo(SCREEN.TRANSITION);
			break;
		case WORLD_TRANSITION_STATE.TO_TROPHY:
			_stopGame();			
			SoltaRa.instance.sound.stopMusic();
			SoltaRa.instance.sound.queueMusic("Sound/music/Music_APP_01", true);
			_ui.changeScreenTo(SCREEN.TRANSITION);
			break;
		default:
			break;
		}
		// Runs after the world swap so the screen changes in _resolveTransitionFlowEvent see the
		// new world.
		ConstantsEvent.dispatchFlowEvent(FLOW.TRANSITION_EVENT);
	}
	
	/// <summary>
	/// Second half of a transition: closes the previous screens and opens those for the current
	/// state, usually ending by opening and closing the transition screen so it can animate out.
	/// </summary>
	private void _resolveTransitionFlowEvent() {
		switch(_worldTransitionState) {
		case WORLD_TRANSITION_STATE.TO_APP_INTRO:
			_ui.closeScreen(SCREEN.SPLASH, true);			
			_ui.closeScreen(SCREEN.BACKGROUND_SPLASH, true);			
			_ui.openScreen(SCREEN.APP_INTRO_HUD, true);		
			_ui.openScreen(SCREEN.TRANSITION);
			_ui.closeScreen(SCREEN.TRANSITION, true); 
			break;
		case WORLD_TRANSITION_STATE.TO_MENUS_CONNECTING:
		case WORLD_TRANSITION_STATE.TO_MENUS:
			_ui.closeScreen(SCREEN.APP_INTRO_HUD, true);
			_ui.closeScreen(SCREEN.STICKERBOARD, true);
			_ui.openScreen(SCREEN.BACKGROUND_WORLD, true);			
			_ui.openScreen(SCREEN.MENU_MAIN);
			_ui.openScreen(SCREEN.GAME_HUD);
			_ui.openScreen(SCREEN.TRANSITION);
			_ui.closeScreen(SCREEN.TRANSITION, true); // let it close itself
			break;
		case WORLD_TRANSITION_STATE.TO_BLUEPRINT_SELECTION:
			_ui.closeScreen(SCREEN.MENU_MAIN, true);
			_ui.openScreen(SCREEN.BACKGROUND_WORLD, true);		
			_ui.openScreen(SCREEN.BLUEPRINT_SELECTION, true);
			_ui.openScreen(SCREEN.GAME_HUD);
			_ui.openScreen(SCREEN.TRANSITION);
			_ui.closeScreen(SCREEN.TRANSITION, true); 
			break;
		case WORLD_TRANSITION_STATE.TO_TRIVIA_SELECTION:
			_ui.closeScreen(SCREEN.MENU_MAIN, true);
			_ui.openScreen(SCREEN.BACKGROUND_WORLD, true);		
			_ui.openScreen(SCREEN.TRIVIA_SELECTION, true);
			_ui.openScreen(SCREEN.GAME_HUD);
			_ui.openScreen(SCREEN.TRANSITION);
			_ui.closeScreen(SCREEN.TRANSITION, true); 
			break;
		case WORLD_TRANSITION_STATE.TO_BLUEPRINTS:
			_ui.closeScreen(SCREEN.BACKGROUND_WORLD, true);
			_ui.closeScreen(SCREEN.MENU_MAIN, true);
			_ui.closeScreen(SCREEN.BLUEPRINT_SELECTION, true);
			_ui.openScreen(SCREEN.TRANSITION);
			_ui.closeScreen(SCREEN.TRANSITION, true);
			break;		
		case WORLD_TRANSITION_STATE.TO_TOOL_TRIVIA:
			_ui.closeScreen(SCREEN.BACKGROUND_WORLD, true);
			_ui.closeScreen(SCREEN.MENU_MAIN, true);
			_ui.closeScreen(SCREEN.TRIVIA_SELECTION, true);
			_ui.openScreen(SCREEN.TRANSITION);
			_ui.closeScreen(SCREEN.TRANSITION, true);
			break;
		case WORLD_TRANSITION_STATE.TO_FIX_IT_FAST:
			_ui.closeScreen(SCREEN.BACKGROUND_WORLD, true);
			_ui.closeScreen(SCREEN.MENU_MAIN, true);
			_ui.closeScreen(SCREEN.TRIVIA_SELECTION, true);
			_ui.openScreen(SCREEN.TRANSITION);
			_ui.closeScreen(SCREEN.TRANSITION, true);
			break;
		case WORLD_TRANSITION_STATE.TO_FREE_PLAY:
			_ui.closeScreen(SCREEN.BACKGROUND_WORLD, true);
			_ui.closeScreen(SCREEN.MENU_MAIN, true);		
			_ui.openScreen(SCREEN.TRANSITION);
			_ui.closeScreen(SCREEN.TRANSITION, true);
			break;		
		case WORLD_TRANSITION_STATE.TO_MENU_FROM_WORLD:			
			if(_world != null) {
				_world.dispose();
			}
			_ui.closeScreen(SCREEN.TRANSITION, true);
			_ui.openScreen(SCREEN.MENU_MAIN);			
			break;
		case WORLD_TRANSITION_STATE.TO_TROPHY:
			_ui.closeScreen(SCREEN.BACKGROUND_WORLD, true);
			_ui.closeScreen(SCREEN.MENU_MAIN, true);		
			_ui.openScreen(SCREEN.TROPHIES);
			_ui.openScreen(SCREEN.GAME_HUD);
			_ui.openScreen(SCREEN.TRANSITION);
			_ui.closeScreen(SCREEN.TRANSITION, true);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Only the connecting-to-menus path acts here, putting the connect screen over the freshly
	/// shown main menu.
	/// </summary>
	private void _onEventTransitionClosed(WMEvent pEvent) {
		switch(_worldTransitionState) {
		case WORLD_TRANSITION_STATE.TO_MENUS_CONNECTING:
			ConstantsEvent.dispatchFlowEvent(FLOW.CONNECT_OPEN);			
			break;
		}
	}
		
	
	/// <summary>
	/// Stores the state, mirrors it to the cloud, and shifts the location. Example: at startup
	/// STRING_LOCATION is "loading", so TO_SPLASH leaves last location "loading" and location
	/// "splash"; calling TO_SPLASH again makes both "splash".
	/// </summary>
	private void _setWorldTransitionState(WORLD_TRANSITION_STATE pState) {
		_worldTransitionState = pState;		
		SoltaRa.instance.setInt(CLOUD.INT_WORLD_TRANSITION_STATE, (int)_worldTransitionState);
		
		// Copied before the switch so the previous location survives; states with no case, such as
		// NONE, leave both values equal.
		SoltaRa.instance.setString(CLOUD.STRING_LAST_LOCATION, SoltaRa.instance.getString(CLOUD.STRING_LOCATION));
		switch(_worldTransitionState) {		
		case WORLD_TRANSITION_STATE.TO_APP_INTRO:
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "app_intro");
			break;
		case WORLD_TRANSITION_STATE.TO_SPLASH:
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "splash");
			break;
		case WORLD_TRANSITION_STATE.TO_MENU_FROM_WORLD:
		case WORLD_TRANSITION_STATE.TO_MENUS:
		case WORLD_TRANSITION_STATE.TO_MENUS_CONNECTING:
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "main_menu");
			break;
		case WORLD_TRANSITION_STATE.TO_TROPHY:
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "trophies");
			break;
		case WORLD_TRANSITION_STATE.TO_BLUEPRINTS:
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "blueprints");
			break;
		case WORLD_TRANSITION_STATE.TO_FIX_IT_FAST:
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "fix_it_fast");
			break;
		case WORLD_TRANSITION_STATE.TO_FREE_PLAY:
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "freeplay");
			break;			
		case WORLD_TRANSITION_STATE.TO_TOOL_TRIVIA:
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "tool_trivia");
			break;
		case WORLD_TRANSITION_STATE.TO_SIMULATION_USERS:
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "simulator_users");
			break;
		case WORLD_TRANSITION_STATE.TO_BLUEPRINT_SELECTION:
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "blueprint_selection");
			break;
		case WORLD_TRANSITION_STATE.TO_TRIVIA_SELECTION:
			SoltaRa.instance.setString(CLOUD.STRING_LOCATION, "trivia_selection");
			break;
		}
	}
	
	/// <summary>
	/// Mirrored to the cloud as an int so other code can read the destination.
	/// </summary>
	private void _setConnectionDestination(CONNECTION_DESTINATION pDestination) {
		_connectionDestination = pDestination;
		SoltaRa.instance.setInt(CLOUD.INT_CONNECTION_DESTINATION, (int)_connectionDestination);
	}
	
	/// <summary>
	/// Nulls _world after disposing, so the null checks in Update, START_WORLD and the transition
	/// handlers skip it.
	/// </summary>
	private void _stopGame() {
		if(_world != null) {
			_world.dispose();
			_world = null;
		}
	}
	
	/// <summary>
	/// Clears only the current score; the high score is left as is.
	/// </summary>
	private void _resetGameResults() {
		SoltaRa.instance.setInt(CLOUD.INT_SCORE, 0);
	}
	
	private void _onOpenScreenOnPauseEvent(WMEvent pEvent) {
	}
	
	
	
	/// <summary>
	/// Only the DOWN phase of DEBUG_SIMULATOR input opens the users simulator screen, queued as a
	/// flow; every other input and phase is ignored.
	/// </summary>
	private void _onEventInput(INPUT_TYPE pInput, INPUT_PHASE pPhase, WMPointer pPointer) {
		if(pInput == INPUT_TYPE.DEBUG_SIMULATOR && pPhase == INPUT_PHASE.DOWN) {
			ConstantsEvent.dispatchFlowEvent(FLOW.SIMULATOR_USERS_OPEN);
		}
	}
}
