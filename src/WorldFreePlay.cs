/*
 * Runs a free-play mode in which a queue of Script types drives play, with a workbench scene that
 * moves between a tool tray and a chassis recess. WorldMode keeps the active script and builds the
 * next one by reflection when it reports complete. It logs each tool-tray and chassis hardware
 * event from ToyManager into scriptStepQueue and passes it to the active script. WorldFreePlay
 * builds the scene and keeps the tray in step with dispatcher tool pop events. It tweens between
 * the two locations and, once a tween ends, asks the branching script to handle its cached event.
 * CachedEvent and ScriptStepData each hold one event of either kind, with the unused side set to
 * NONE.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using Spine;

/// <summary>
/// Holds one pending toy event of either kind: a tool-tray event (toolItem) or a chassis event
/// (chassisSender and chassisItem). isToolEvent tells which fields count, and the other side is
/// always set to NONE.
/// </summary>
public struct CachedEvent
{
	public CHASSIS_SENDER 	chassisSender;
	public CHASSIS_ITEM 	chassisItem;
	public TOY_ITEM			toolItem;
	public TOY_EVENT 		toyEvent;
	private bool _isToolEvent;

	public CachedEvent(TOY_ITEM pItem, TOY_EVENT pEvent)
	{
		toolItem = pItem;
		toyEvent = pEvent;
		chassisSender = CHASSIS_SENDER.NONE;
		chassisItem = CHASSIS_ITEM.NONE;
		_isToolEvent = true;
	}

	public CachedEvent(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent)
	{
		chassisSender = pSender;
		chassisItem = pItem;
		toolItem = TOY_ITEM.NONE;
		toyEvent = pEvent;
		_isToolEvent = false;
	}

	public bool isToolEvent
	{
		get
		{
			return _isToolEvent;
		}
	}

	/// <summary>
	/// Because this is a struct, set changes the value only when called on a variable or field,
	/// such as WorldFreePlay.cachedEvent, not on a copy returned by a property or a List indexer.
	/// </summary>
	public void set(TOY_ITEM pItem, TOY_EVENT pEvent)
	{
		toolItem = pItem;			
		toyEvent = pEvent;
		chassisSender = CHASSIS_SENDER.NONE;
		chassisItem = CHASSIS_ITEM.NONE;
		_isToolEvent = true;
	}

	public void set(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent)
	{
		chassisSender = pSender;
		chassisItem = pItem;
		toyEvent = pEvent;		
		toolItem = TOY_ITEM.NONE;
		_isToolEvent = false;
	}

	/// <summary>
	/// Resets the item and event fields to NONE but leaves _isToolEvent as it was, so isToolEvent
	/// still reports the kind last set.
	/// </summary>
	public void clear()
	{
		toolItem 		= TOY_ITEM.NONE;
		toyEvent 		= TOY_EVENT.NONE;
		chassisSender	= CHASSIS_SENDER.NONE;
		chassisItem 	= CHASSIS_ITEM.NONE;
	}
}

public class WorldFreePlay : WorldMode
{
	/// <summary>
	/// NONE is not a case in moveToLocation's switch, so moving away from NONE runs no tweens and
	/// only records the new location.
	/// </summary>
	public enum WORKBENCH_LOCATION
	{
		NONE,
		TOOL_TRAY,
		CHASSIS_RECESS
	}

	private LightElement _directionalLight;
	private MultiTool _tool;
	public HammerTriviaCharacter hammerChar;
	public WorkbenchTray _workbenchTray;

	private SpineAnimatedElement _object;

	private Vehicle3D _vehicle;
	private RaceCarComplete _completeCar;
	private BulldozerComplete _completeDozer;
	private MonsterTruckComplete _completeTruck;

	private ParticleSystemElement _sparkleEmitter;

	private Element 				_vehicleBG;
	private SpineAnimatedElement 	_spineFX;
	private SpineAnimatedElement	_raceTrackBG;
	private SpineAnimatedElement	_bulldozerBG;
	private SpineAnimatedElement	_customVehicleBG;

	private GameObject _shadowPlane;

	//For Script Queue 
	public List<CachedEvent> 	eventQueue;
	/// <summary>
	/// Set to TOOL_TRAY in _initWorld and changed only by moveToLocation, which reads the old value
	/// to choose its tweens.
	/// </summary>
	private WORKBENCH_LOCATION 	_currentLocation;

	private bool				_useCachedEvent;
	/// <summary>
	/// Stays false while base._initWorld builds the first script, so _defaultScript gives
	/// ScriptFreePlayStart that first time and ScriptFreePlayBranchingStart afterwards.
	/// </summary>
	private bool				_isInit;
	public	CachedEvent	cachedEvent;

	/// <summary>
	/// The tray leaves by tweening y to this value and comes back by tweening y to 0.
	/// </summary>
	private const float _TOOL_TRAY_OUT_Y	= 1000;
	private const float _TOOL_TRAY_IN_Y	= 0;

	//Vehicle
	private const float _VEHICLE_OUT_X	= -1000;
	/// <summary>
	/// A public field, not a constant, so other code can change the x the vehicle slides in to.
	/// </summary>
	public  float VEHICLE_IN_X			= 40;

	public	const float _VEHICLE_Y	= 85;
	public	const float _VEHICLE_Z	= -530;

	/// <summary>
	/// runFreeplayRewardAnimation picks one skin name and one animation name from these at random,
	/// each on its own; the names must exist in the FreeplayReward asset.
	/// </summary>
	private static string[] _freeplayBGSkinNames = new string[] { "combo1", "combo2", "combo3", "combo4", "combo5", "combo6", "combo7", "combo8", "combo9", "combo10", "combo11", "combo12" };
	private static string[] _freeplayBGAnimNames = new string[] { "b1p1r1", "b1p1r2", "b1p2r1", "b1p2r2", "b2p1r1", "b2p1r2", "b2p2r1", "b2p2r2" };

	public GameObject shadowPlane 
	{
		get {return _shadowPlane;}
	}
	public WORKBENCH_LOCATION currentLocation
	{
		get
		{
			return _currentLocation;
		}
	}

	public float VEHICLE_Y
	{
		get { return _VEHICLE_Y; }
	}

	public float VEHICLE_Z
	{
		get { return _VEHICLE_Z; }
	}

	/// <summary>
	/// Destroys the shadow plane and removes the background completion handlers before
	/// base.dispose, then drops the references.
	/// </summary>
	public override void dispose()
	{
		GameObject.Destroy (_shadowPlane);
		eventQueue.Clear();
		_raceTrackBG.animationComplete 		-= _onBGAnimationComplete;
		_bulldozerBG.animationComplete 		-= _onBGAnimationComplete;
		base.dispose();
		_directionalLight 	= null;
		_tool				= null;
		hammerChar			= null;
		_workbenchTray		= null;
		_object				= null;
		_vehicle 			= null;
		_vehicleBG			= null;
		_sparkleEmitter		= null;
		eventQueue			= null;
		_completeCar 		= null;
		_completeDozer 		= null;
		_completeTruck 		= null;
		_spineFX			= null;
		_raceTrackBG		= null;
		_bulldozerBG		= null;
		_customVehicleBG	= null;
	}

	public MultiTool tool
	{
		get { return _tool;}
	}

	public WorkbenchTray workbenchTray
	{
		get { return _workbenchTray; }
	}

	public SpineAnimatedElement objectSpine
	{
		get { return _object; }
	}

	public Vehicle3D vehicle
	{
		get { return _vehicle;}
	}

	public SpineAnimatedElement spineFX
	{
		get { return _spineFX;}
	}

	public RaceCarComplete completeCar
	{
		get { return _completeCar;}
	}

	public BulldozerComplete completeBulldozer
	{
		get { return _completeDozer;}
	}

	public MonsterTruckComplete completeTruck
	{
		get { return _completeTruck;}
	}

	public SpineAnimatedElement raceTrackBG
	{
		get { return _raceTrackBG; }
	}

	public SpineAnimatedElement bulldozerBG
	{
		get { return _bulldozerBG; }
	}

    public SpineAnimatedElement customVehicleBG
    {
        get { return _customVehicleBG; }
    }

	public bool useCachedEvent
	{
		get {return _useCachedEvent;}
	}

	/// <summary>
	/// Trace: WorldFreePlay._initWorld calls base._initWorld first, which calls _buildNextScript
	/// while _isInit is still false, so ScriptFreePlayStart is built; any later empty-queue rebuild
	/// gives ScriptFreePlayBranchingStart.
	/// </summary>
	protected override Type _defaultScript 
	{
		get {
				if (!_isInit)
				{
					return typeof (ScriptFreePlayStart);

				}
				return typeof (ScriptFreePlayBranchingStart);
			}
	}

	protected override void _addEventListeners()
	{
		base._addEventListeners();
		SoltaRa.instance.dispatcher.addEventListener (EVENT.TRANSITION_CLOSED, _onTransitionClosed);
		SoltaRa.instance.dispatcher.addEventListener (EVENT.TOOL_POPPED_IN_START, _onToolPoppedInStart);
		SoltaRa.instance.dispatcher.addEventListener (EVENT.TOOL_POPPED_IN, _onToolPoppedIn);
		SoltaRa.instance.dispatcher.addEventListener (EVENT.TOOL_POPPED_OUT, _onToolPoppedOut);
	}

	protected override void _removeEventListeners()
	{
		SoltaRa.instance.dispatcher.removeEventListener (EVENT.TRANSITION_CLOSED, _onTransitionClosed);
		SoltaRa.instance.dispatcher.removeEventListener (EVENT.TOOL_POPPED_IN_START, _onToolPoppedInStart);
		SoltaRa.instance.dispatcher.removeEventListener (EVENT.TOOL_POPPED_IN, _onToolPoppedIn);
		SoltaRa.instance.dispatcher.removeEventListener (EVENT.TOOL_POPPED_OUT, _onToolPoppedOut);
		base._removeEventListeners();
	}
	/// <summary>
	/// The three pop handlers keep the tray in step with the MultiTool; the payload must carry a
	/// TOY_ITEM under the "tool" key.
	/// </summary>
	private void _onToolPoppedInStart(WMEvent pEvent)
	{
		_workbenchTray.shiftOldToolsBack ();
	}

	private void _onToolPoppedIn(WMEvent pEvent)
	{
		_workbenchTray.addTool ((TOY_ITEM)pEvent.data["tool"]);
		_tool.visible = false;
	}

	private void _onToolPoppedOut(WMEvent pEvent)
	{
		_workbenchTray.toggleTreatment (false);
		_workbenchTray.removeTool ((TOY_ITEM)pEvent.data["tool"]);
	}
		
	/// <summary>
	/// The first script is built inside base._initWorld, before the light, tray, tool, vehicle and
	/// backgrounds below exist, so its constructor cannot rely on them.
	/// </summary>
	protected override void _initWorld()
	{
		base._initWorld ();
		_currentLocation = WORKBENCH_LOCATION.TOOL_TRAY;

		// Starts as a tool event with NONE item and event.
		cachedEvent = new CachedEvent (TOY_ITEM.NONE, TOY_EVENT.NONE);
		_isInit = true;
		eventQueue	= new List<CachedEvent> ();

		//Add Directional light
		_directionalLight = addElement<LightElement>(new LightElement(LightType.Directional,0,0,0,42,13,0), WORLD_POSITION.BACK) as LightElement;
		_directionalLight.light.intensity = .8f;
		_directionalLight.light.color = new Color(1,.9f,.9f);
		_directionalLight.light.bounceIntensity = 3;
		//Tool tray
		_workbenchTray = _elementManagerBack.addElement<WorkbenchTray>(
								new WorkbenchTray(mode: null, x: 0f, y: 0f, z: 4f, scale: .6f)
							) as WorkbenchTray;
		_workbenchTray.setupConnectedTools();

		_tool					= _elementManagerBack.addElement<MultiTool>(new MultiTool(mode: null, x: 0f, y: 0f, z: -1.1f, scale: .6f)) as MultiTool;

		_object = _elementManagerBack.addElement<SpineAnimatedElement>(new SpineAnimatedElement(pProp: new ElementProp{asset = "Prefabs/Objects/Objects", x = 0, y = 90, scale = 0.6f})) as SpineAnimatedElement;
		_object.setSkin("wood");
		_object.visible = false;

		hammerChar				= addElement<HammerTriviaCharacter>(new HammerTriviaCharacter(x:300f, y:200f, z:0f, scale:.5f, scaleX:-.5f, scaleY:0f, scaleZ:0f), WORLD_POSITION.BACK) as HammerTriviaCharacter;
		// Starts off screen at x -1000, facing rotY 90; moveToLocation slides it in to
		// VEHICLE_IN_X and back out again.
		_vehicle 				= _modelManager.addElement<Vehicle3D>(new Vehicle3D(pTween: _tween, id: "Vehicle", x: _VEHICLE_OUT_X, y: _VEHICLE_Y, z: _VEHICLE_Z, rotX: 0, rotY: 90, rotZ: 0, scaleX: 1f, scaleY: 1f, scaleZ: 1f, scale: 1f)) as Vehicle3D;
		// The vehicle's block is connected right after it is added.
		_vehicle.connectBlock();

		// Create the background of the scene.
		_elementManagerBack.addElement<Element >(new Element(pProp: new ElementProp{sprite=Manifest.Sprite.lt_bg_green, z=5.1f}));
		// Starts fully transparent; moveToLocation fades it to 1 at the chassis recess and back to
		// 0 when leaving.
		_vehicleBG = _elementManagerBack.addElement<Element >(new Element(pProp: new ElementProp{sprite=Manifest.Sprite.garage_bg, z=5f, scale=.5f, alpha=0})) as Element;

		_raceTrackBG = _elementManagerBack.addElement<SpineAnimatedElement >(new SpineAnimatedElement(pProp: new ElementProp{asset="Prefabs/Environments/RaceCarEndReward1"})) as SpineAnimatedElement;
		// All three reward backgrounds start hidden; _onBGAnimationComplete hides the race and
		// dozer ones when their disappear animations end.
		_raceTrackBG.animationComplete += _onBGAnimationComplete;
		_raceTrackBG.visible = false;

		_bulldozerBG = _elementManagerBack.addElement<SpineAnimatedElement >(new SpineAnimatedElement(pProp: new ElementProp{asset="Prefabs/Environments/DozerRewardBG"})) as SpineAnimatedElement;
		_bulldozerBG.animationComplete += _onBGAnimationComplete;
		_bulldozerBG.visible = false;

		_customVehicleBG = _elementManagerBack.addElement<SpineAnimatedElement>(new SpineAnimatedElement(pProp: new ElementProp{asset = "Prefabs/Environments/FreeplayReward"})) as SpineAnimatedElement;
		_customVehicleBG.animationComplete += _onBGAnimationComplete;
		_customVehicleBG.visible = false;

		_completeCar 					= _modelManager.addElement<RaceCarComplete>(new RaceCarComplete(x: 50f, 	y: 125, z: -310, rotX: 0f, rotY: 130f, rotZ: 0f, scaleX: 1.8f, scaleY: 1.8f, scaleZ: 1.8f, scale: 1.8f)) as RaceCarComplete;
		_completeDozer 					= _modelManager.addElement<BulldozerComplete>(new BulldozerComplete(x: 0f, 		y: 0, z: 0, rotX: 0, rotY: 0, rotZ: 0f, scaleX: 1400f, 	scaleY: 1400f, 	scaleZ: 1400f, scale: 1400f)) as BulldozerComplete;
		_completeTruck 					= _modelManager.addElement<MonsterTruckComplete>(new MonsterTruckComplete(x: 138f, 	y: 135, z: -513, rotX: 90f, rotY: 126f, rotZ: 0f, scaleX: 1f, scaleY: 1f, scaleZ: 1f, scale: 1f)) as MonsterTruckComplete;
		// Built with scale 1, then set to 100 straight after construction.
		_completeTruck.scale = 100;

		// The three finished models share layer 9 and start hidden.
		_completeCar.layer 		= 9;
		_completeDozer.layer	= 9;
		_completeTruck.layer 	= 9;

		_completeCar.visible 	= false;
		_completeDozer.visible 	= false;
		_completeTruck.visible 	= false;

		_shadowPlane = GameObject.Instantiate(Resources.Load("Prefabs/Models/ShadowPlane", typeof(GameObject))) as GameObject;
		_spineFX = _elementManagerFront.addElement<SpineAnimatedElement >(new SpineAnimatedElement(pProp: new ElementProp{asset="Prefabs/FX/BlueprintsFX"}));
		_sparkleEmitter			= _elementManagerBack.addElement<ParticleSystemElement>(new ParticleSystemElement (pType: ParticleSystemElement.PARTICLE_TYPE.SPARKLE)) as ParticleSystemElement;

		SoltaRa.instance.dispatcher.dispatchEvent (WMEvent.eventWithKeysAndObjects(EVENT.HIDE_TIMER));
        Analytics.IAnalytics analytics = ConstantsApp.requestAnalytics();
        analytics.LogEvent(EVENT_NAME.ModeEnter.ToString(), new Dictionary<string, string>
        {
             {PARAM_NAME.EventType.ToString(), EVENT_TYPE.GameEvent.ToString()},
             {PARAM_NAME.ModeName.ToString(), MODE_NAME.Freeplay.ToString()}
        });
	}

	/// <summary>
	/// Queues the intro and then the branching start, and marks the active script complete. The
	/// next GAMEPLAY update builds ScriptFreePlayIntro from the front of the queue, and the
	/// branching start follows once the intro completes.
	/// </summary>
	private void _onTransitionClosed(WMEvent pEvent)
	{		
		queueScript<ScriptFreePlayIntro>();			
		queueScript<ScriptFreePlayBranchingStart>();		
		_script.setScriptComplete();
	}

	public void setShouldUseCachedEvent(bool b)
	{
		_useCachedEvent = b;
	}

	/// <summary>
	/// Asking for the current location does nothing. The switch looks at the old location, not the
	/// target. Leaving the chassis recess sends the vehicle out, fades the garage background and
	/// brings the tray back to y 0, then calls handleCachedToolEvent. Leaving the tool tray lifts
	/// the tray to y 1000, fades the background in and slides the vehicle to VEHICLE_IN_X, then
	/// calls handleCachedChassisEvent if the script is a branching start. The new location is
	/// recorded at once, before the tweens finish.
	/// </summary>
	public void moveToLocation(WORKBENCH_LOCATION pLocation)
	{		
		if ( _currentLocation == pLocation )
		{
			return;
		}

		Debug.Log("[WorldFreePlay](moveToLocation) Moving to location " + pLocation );

		switch (_currentLocation)
		{
			case WORKBENCH_LOCATION.CHASSIS_RECESS:

				//Move the vehicle out
				_tween.tween (_vehicle, .6f, new Dictionary<string, float> { { "x", _VEHICLE_OUT_X }, {"y", _VEHICLE_Y}, {"z", _VEHICLE_Z}, {"rotationY", 90} });
				_tween.tween (_vehicleBG, .5f, new Dictionary<string, float> { { "alpha", 0 } });
				//Move the tool tray in
				_tween.tween (_workbenchTray, .6f, new Dictionary<string, float> { { "y", 0 } }).onComplete(() => (_script as ScriptFreePlayBranchingStart).handleCachedToolEvent());
				break;

			case WORKBENCH_LOCATION.TOOL_TRAY:

				//Move the tool tray out
				_tween.tween (_workbenchTray, .6f, new Dictionary<string, float> { { "y", _TOOL_TRAY_OUT_Y } });
				_tween.tween (_vehicleBG, .5f, new Dictionary<string, float> { { "alpha", 1 } });
				//Move the vehicle in
				_tween.tween (_vehicle, .6f, new Dictionary<string, float> { { "x", VEHICLE_IN_X } }).onComplete(() => (_script as ScriptFreePlayBranchingStart)?.handleCachedChassisEvent());		
				break;
		}

		_currentLocation = pLocation;
	}

	public void sparkleAtTool()
	{
		// Places the sparkles 225 above the tool's vertical centre; for example, with tool y 0 and
		// height 100 the emitter goes to y 0 + 225 - 50 = 175.
		_sparkleEmitter.setPos(_tool.x, tool.y + 225 - _tool.height/2, tool.z);
		_sparkleEmitter.startParticleEmission();
	}

	public void stopSparkling()
	{
		_sparkleEmitter.stopParticleEmission();
	}

	/// <summary>
	/// Pops the tool out only if the tray has it. The TOOL_POPPED_OUT handler then removes it from
	/// the tray.
	/// </summary>
	public void popOutToolFromTray(TOY_ITEM pTool)
	{
		if ( _workbenchTray.hasTool(pTool) )
		{
			_tool.popOut(pTool, true);
		}
	}

	/// <summary>
	/// The reverse of showToolAboveTray: the tool goes back into the tray and the floating
	/// MultiTool is hidden.
	/// </summary>
	public void putToolIntoTray(TOY_ITEM pTool)
	{
		//put tool back in tray
		_workbenchTray.addTool(pTool);
		_tool.visible = false;
	}

	public void showToolAboveTray(TOY_ITEM pTool)
	{
		_tool.visible = true;
		_workbenchTray.removeTool(pTool);
	}

	/// <summary>
	/// Only the first visible background, checked in this order, is removed. The race and dozer
	/// ones play a disappear animation and are hidden later by _onBGAnimationComplete; the custom
	/// one is hidden at once.
	/// </summary>
	public void removeVehicleBG()
	{
		if(_raceTrackBG.visible)
		{
			_raceTrackBG.setAnimation(0, "crowd_disappear", 1.0f, false, true);
		}
		else if(_bulldozerBG.visible)
		{

			_bulldozerBG.setAnimation(0, "dozer_reward2_disappear", 1.0f, false, true);
		}
		else if(_customVehicleBG.visible)
		{
			_customVehicleBG.visible = false;
		}
	}

	/// <summary>
	/// Matches on the finished animation's name; any other animation that completes on these
	/// backgrounds is ignored.
	/// </summary>
	private void _onBGAnimationComplete(TrackEntry t)
	{
		switch(t.animation.name)
		{
			case "crowd_disappear":
				_raceTrackBG.visible = false;
				break;
			case "dozer_reward2_disappear":
				_bulldozerBG.visible = false;
				break;
		}
	}

	/// <summary>
	/// Does not set visible, so the custom background shows only if other code has made it visible.
	/// </summary>
	public void runFreeplayRewardAnimation()
	{
		_customVehicleBG.setSkin(SoltaRa.instance.random.getRandomObject(_freeplayBGSkinNames));
		_customVehicleBG.setAnimation(0, SoltaRa.instance.random.getRandomObject(_freeplayBGAnimNames), 1f, true, true);
	}
}

/// <summary>
/// A record of one hardware event as it arrived, with its value. type says whether the tool or the
/// chassis fields count; the unused ones are NONE.
/// </summary>
public class ScriptStepData
{
	public SCRIPT_STEP_TYPE	type;
	public TOY_ITEM 	tool_item;
	public CHASSIS_SENDER chassis_sender;
	public CHASSIS_ITEM chassis_item;
	public TOY_EVENT toyEvent;

	public float value;

	public ScriptStepData(TOY_ITEM pItem, TOY_EVENT pToyEvent, float pValue)
	{
		type 		 = SCRIPT_STEP_TYPE.TOOL_TRAY;
		tool_item	 = pItem;
		toyEvent 	 = pToyEvent;
		value		 = pValue;

		chassis_item = CHASSIS_ITEM.NONE;
		chassis_sender = CHASSIS_SENDER.NONE;
	}

	public ScriptStepData (CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pToyEvent, float pValue)
	{
		type 		 = SCRIPT_STEP_TYPE.CHASSIS_RECESS;
		chassis_sender = pSender;
		chassis_item = pItem;
		toyEvent 	 = pToyEvent;
		value		 = pValue;

		tool_item	 = TOY_ITEM.NONE;
	}
}

public class WorldMode : World
{
    /// <summary>
    /// Static, so every WorldMode instance shares it; each _initWorld sets it back to NONE.
    /// </summary>
    protected static STATE_HARDWARE _stateHardware = STATE_HARDWARE.NONE;

	/// <summary>
	/// Each tool or chassis event received is appended here; nothing in these classes removes
	/// entries except dispose.
	/// </summary>
	public List<ScriptStepData> 		scriptStepQueue;

	/// <summary>
	/// Script types waiting to run, taken first-in first-out by _buildNextScript.
	/// </summary>
	protected List<System.Type> 		_scriptQueue;
	protected Script 					_script;
	protected Hardware 					_toolTrayHW;
	protected Hardware 					_chassisRecessHW;
	protected bool						_worldModeComplete;

	public static STATE_HARDWARE currentHardwareState
	{
		get{ return _stateHardware; }
	}

	public Hardware toolTray
	{
		get  { return _toolTrayHW;}
	}

	public Hardware chassisRecess 
	{
		get  { return _chassisRecessHW;}
	}

	/// <summary>
	/// Disposes the script and both hardware objects before base.dispose, then drops the
	/// references.
	/// </summary>
	public override void dispose()
	{
		scriptStepQueue.Clear();

		if ( _script != null )
		{
			_script.dispose();
		}
		_script = null;
		_scriptQueue = null;

		_toolTrayHW.dispose();
		_chassisRecessHW.dispose();

		base.dispose();
		scriptStepQueue 	= null;
		_toolTrayHW		 	= null;
		_chassisRecessHW 	= null;
	}

	public override void update(float dt)
	{
		base.update(dt);
		
		// In GAMEPLAY the script is updated and, if it reports complete, replaced in the same
		// frame. During INITIALIZING no script runs.
		switch(_state)
		{
			case World.STATE.INITIALIZING:
				break;

			case World.STATE.GAMEPLAY:
				_script.update(dt);
                if (_script.isComplete)
				{ 
					_buildNextScript(); 
				}
				break;
		}
	}

	protected override void _addEventListeners()
	{
		base._addEventListeners();
		ToyManager.instance.eventItemToolTray 	+= _handleToolToyEvent;
		ToyManager.instance.eventItemChassis 	+= _handleChassisToyEvent;
	}
	protected override void _removeEventListeners()
	{
		base._removeEventListeners();
		ToyManager.instance.eventItemToolTray 	-= _handleToolToyEvent;
		ToyManager.instance.eventItemChassis 	-= _handleChassisToyEvent;
	}

	protected virtual System.Type _defaultScript
	{
		get { return typeof(ScriptDefault); }
	}

	protected override void _initWorld()
	{
        _stateHardware = STATE_HARDWARE.NONE;		
		base._initWorld();
		_toolTrayHW = new Hardware ();
		_chassisRecessHW = new Hardware ();
		scriptStepQueue= new List<ScriptStepData>(); 
		_scriptQueue 	= new List<System.Type> ();

		_worldModeComplete = false;
		_buildNextScript();
	}

	public void queueScript<T>() where T : Script
	{	
		_scriptQueue.Add(typeof(T));
		Debug.Log("Script Queued: " + typeof(T).Name);
	}

	public void queueScript(System.Type pType)
	{
		_scriptQueue.Add(pType);
		Debug.Log("Script Queued: " + pType.Name);
	}

	/// <summary>
	/// Any layer other than BACK goes to the front manager. The same element passed in is returned
	/// so callers can keep a typed reference.
	/// </summary>
	public T addElement<T>(T element, World.WORLD_POSITION pLayer = WORLD_POSITION.BACK) where T : Element
	{
		if ( pLayer == World.WORLD_POSITION.BACK )
		{
			_elementManagerBack.addElement<T>(element); 
		}
		else
		{
			_elementManagerFront.addElement<T>(element);
		}
		return element;
	}

	public WMTweener getTweener()
	{
		return _tween;
	}
		
	/// <summary>
	/// Disposes the active script first. An empty queue builds _defaultScript. Otherwise the front
	/// type is built and removed; for example, queue [Intro, Branching] builds Intro and leaves
	/// [Branching].
	/// </summary>
	private void _buildNextScript()
	{
		if ( _script != null )
		{
			_script.dispose();
			_script = null;
		}

		if ( _scriptQueue.Count < 1 )
		{
			_script = _buildScript (_defaultScript);
			Debug.Log("Building Script: " + _script);
			return;
		}

		System.Type type = _scriptQueue[0];
		_script = _buildScript( type );
	
		if ( _scriptQueue.Count > 0 )
		{
			_scriptQueue.RemoveAt(0);
		}
		Debug.Log("Building Script: " + _script);
	}

	/// <summary>
	/// Activator needs a constructor on the type that accepts this world as its only argument, or
	/// CreateInstance throws. A null type returns null, which leaves _script null.
	/// </summary>
	private Script _buildScript (System.Type pScript)
	{
		if ( pScript == null )
		{
			return null;
		}
		return Activator.CreateInstance(pScript, this) as Script;
	}

	/// <summary>
	/// Logs the event, records it in scriptStepQueue and then lets the active script update its
	/// primed states, in that order.
	/// </summary>
	protected virtual void _handleToolToyEvent(TOY_ITEM pToyItem, TOY_EVENT pToyEvent, float pValue)
	{
		Debug.Log ("Received Tool Event: " + pToyItem + "  " + pToyEvent);
		scriptStepQueue.Add(new ScriptStepData(pToyItem, pToyEvent, pValue));
		_script.setPrimedStatesFromToolTrayEvent(pToyItem, pToyEvent, pValue);
	}

	/// <summary>
	/// The chassis counterpart of _handleToolToyEvent: logs the event, records it, then passes it
	/// to the active script.
	/// </summary>
	protected void _handleChassisToyEvent (CHASSIS_SENDER pChassisSender, CHASSIS_ITEM pChassisItem, TOY_EVENT pToyEvent, float pValue)
	{
		Debug.Log ("Received Chassis Event: " + pChassisSender + "  "+ pChassisItem + "  " + pToyEvent);
		scriptStepQueue.Add(new ScriptStepData(pChassisSender, pChassisItem, pToyEvent, pValue));
		_script.setPrimedStatesFromChassisRecessEvent(pChassisSender, pChassisItem, pToyEvent, pValue);
	}

	protected override void _onEventInput (INPUT_TYPE input, INPUT_PHASE phase, WMPointer pointer)
	{
		base._onEventInput(input, phase, pointer);
	}
}
