/*
 * Runs a guided build sequence in which a child attaches physical chassis pieces in the order held
 * by a list of BlueprintStep entries. The constructor builds the workbench, vehicle and effect
 * elements, then enters INIT, where _update steps a short workbench intro. Once the workbench has
 * tilted down, the script enters TO_CURRENT_STEP. From there, toy attach and detach events arrive
 * through _handleScriptStepChassisRecess. Each event is matched against the front step and moves
 * the state machine between finishing steps, wrong-input recovery and clearing the power block. A
 * finished step then runs checkmark, tool instruction, bolt and touch prompt, and a tap calls
 * _goToNextStep until the list is empty. Subclasses supply the vehicle, the steps, the rotation
 * angles and the intro, finish, hint and complete animations through the virtual hooks.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;

public abstract class ScriptBlueprintsBase : Script
{
	/// <summary>
	/// States of the build flow. _setScriptState runs each state's entry actions, and _update and
	/// the toy handler branch on the current value.
	/// </summary>
	protected enum BLUEPRINTS_SCRIPT_STATE
	{
		NONE = 0,
		INIT,
		TO_CURRENT_STEP,
		FINISH_CURRENT_STEP,
		FINISH_OTHER_STEP,
		TO_WRONG_INPUT,
		TO_CLEAR_POWER_BLOCK,
		COMPLETE
	}
	
	/// <summary>
	/// Chooses which subclass rotationY angle _rotateVehicle tweens to. ORTHO maps to
	/// _ROTATION_Y_BLOCK.
	/// </summary>
	protected enum VEHICLE_ROTATION
	{
		ORTHO = 0,
		LEFT,
		RIGHT,
		BACK
	}
	
	protected BLUEPRINTS_SCRIPT_STATE _scriptState;
	
	/// <summary>
	/// Sender and item of the most recent toy event seen in TO_CURRENT_STEP, kept so later states
	/// and callbacks can act on that piece.
	/// </summary>
	protected CHASSIS_SENDER _lastSender;
	protected CHASSIS_ITEM _lastItem;
	protected CHASSIS_ITEM _scriptItemType;
	
	/// <summary>
	/// Remaining steps. Index 0 is the active one, because _goToNextStep always resets _currentStep
	/// to 0, and finished steps are removed from the list.
	/// </summary>
	protected List<BlueprintStep> _steps;
	
	protected Vehicle3D _blueprintVehicle;
	protected SpineAnimatedElement _workbench;
	protected SpineAnimatedElement _checkmark;
	private SpineAnimatedElement _arrow;
	
	private SpineAnimatedElement _toolInstruction;
	
	protected BlueprintsSpineFX _spineFXBack;
	protected BlueprintsSpineFX _spineFXFront;
	
	protected Element _glow;
	
	protected SpineAnimatedElement _touchPrompt;
	
	private Dictionary<string, string> _flurryParamList;
	
	/// <summary>
	/// Index of a step whose intro should be followed at once by its finish animation and removal.
	/// -1 means none is pending.
	/// </summary>
	private int _autoFinishStep;
	/// <summary>
	/// Escalation level for repeated input timeouts. In TO_CURRENT_STEP, levels 0 to 2 give growing
	/// hints and level 3 exits to the main menu. In TO_WRONG_INPUT, level 1 exits.
	/// </summary>
	protected int _noInputCount;
	protected int _currentStep;
	private int _instructionType;
	
	/// <summary>
	/// One flag per wheel: index 0 to 3 map to PORT_1 to PORT_4 in _checkWheelStep.
	/// </summary>
	protected bool[] _wheelsAttached;
	
	private const float _CHECKMARK_SHOW_TIME = 2f;
	
	/// <summary>
	/// Seconds without input before the first hint. After each hint this is doubled by
	/// _TIME_MULTIPLIER, giving 24 s.
	/// </summary>
	private const float _STEP_NO_INPUT_TIME = 12f;
	private const float _TIME_MULTIPLIER = 2f;
	private const float _CLEAR_BLOCK_VO_TIME = 15f;
	private const float _INCORRENT_INPUT_TIME = 10f;
	private const float _TOUCH_PROMPT_VO_TIME_1 = 5f;
	private const float _TOUCH_PROMPT_VO_TIME_2 = 10f;
	
	/// <summary>
	/// Workbench y on entry; the intro later tweens it to _BENCH_LOW_Y.
	/// </summary>
	private const float _BENCH_ENTER_Y = 10f;
	private const float _BENCH_LOW_Y = 80f;
	
	protected const float _SHOW_HINT_TIME = 3f;
	
	protected const float _TRUCK_WHEEL_LEFT_FRONT_X = 85f;
	protected const float _TRUCK_WHEEL_LEFT_Y  = 160f;
	protected const float _TRUCK_WHEEL_LEFT_BACK_X = 310f;
	
	protected const float _TRUCK_WHEEL_RIGHT_FRONT_X = 10f;
	protected const float _TRUCK_WHEEL_RIGHT_BACK_X = -210f;
	protected const float _TRUCK_WHEEL_RIGHT_Y = 150f;
	
	private int _touchPromptVOCount;
	
	private int _introStep;
	/// <summary>
	/// When true, the screwdriver instruction is skipped after a finished step and the bolt is
	/// attached at once.
	/// </summary>
	protected bool _skipNextScrewInStep;
	
	private float _checkmarkTimer;
	private float _inputTimer;
	protected float _showHintTimer;
	private float _voTimer;
	private float _touchPromptTimer;
	private float _introTimer;
	
	protected bool _isHinting;
	private bool _waitingForTouchInput;
	
	/// <summary>
	/// Set when TO_CURRENT_STEP finds queued toy events. A matching attach then goes through
	/// FINISH_OTHER_STEP instead of FINISH_CURRENT_STEP.
	/// </summary>
	private bool _isHandlingOverflowQueue;
	
	private bool _firstWheelAttached;
	
	protected abstract float _ROTATION_Y_LEFT { get; }
	protected abstract float _ROTATION_Y_RIGHT { get; }
	protected abstract float _ROTATION_Y_BACK { get; }
	protected abstract float _ROTATION_Y_BLOCK { get; }
	protected abstract float _ROTATION_Y_COMPLETE { get; }
	
	
	/// <summary>
	/// _initVehicle and _initBlueprintSteps are virtual calls made from the base constructor, so
	/// overrides run before the subclass constructor body. They cannot depend on fields that body
	/// sets.
	/// </summary>
	protected ScriptBlueprintsBase(WorldBlueprints pWorld, CHASSIS_ITEM pScriptType) : base(pWorld)
	{
		_scriptState = BLUEPRINTS_SCRIPT_STATE.NONE;
		_scriptItemType = pScriptType;
		
		_steps = new List<BlueprintStep>();
		
		// The workbench starts hidden at _BENCH_ENTER_Y with its intro animation queued. It is
		// only revealed and played by the INIT intro chain in _runChassisInstructionIntro.
		_workbench = _world.addElement(new SpineAnimatedElement(new ElementProp { asset = "Prefabs/Environments/WorkbenchSpine",
																     x = 5, y = _BENCH_ENTER_Y, z = -1, scale = 1 }), World.WORLD_POSITION.BACK);
		_workbench.animationComplete += _onWorkbenchAnimComplete;
		_workbench.setAnimation(0, "blueprints_intro", 0, false, true);
		_workbench.visible = false;
		_workbench.render();
		
		_initVehicle();
		
		_initBlueprintSteps();
		
		// Checkmark, arrow and tool instruction are created at scale 0, so they stay unseen until
		// tweened or rescaled.
		_checkmark = _world.addElement(new SpineAnimatedElement(new ElementProp {asset = "Prefabs/FX/GameplayUIEffects", x = -270, y = -100,
																				z = -1, scale = 0 }), World.WORLD_POSITION.FRONT);
		
		_wheelsAttached = new bool[4];
		
		_spineFXBack = _world.addElement(new BlueprintsSpineFX(this, 0, 0, 0, 0, 0, 0, 1), World.WORLD_POSITION.BACK);
		_spineFXBack.visible = false;
		_spineFXBack.render();
		_spineFXFront = _world.addElement(new BlueprintsSpineFX(this, 0, 0, 0, 0, 0, 0, 1), World.WORLD_POSITION.FRONT);
		_spineFXFront.visible = false;
		_spineFXFront.render();
		
		_glow = _world.addElement(new Element(new ElementProp { sprite = Manifest.Sprite.ltsb_objectglow, alpha = 0 }), World.WORLD_POSITION.BACK);
		
		_arrow = _world.addElement(new SpineAnimatedElement(new ElementProp { asset = "Prefabs/UI/RoundArrow", x = -225, y = -125, scale = 0 }), World.WORLD_POSITION.FRONT);
		
		_toolInstruction = _world.addElement(new SpineAnimatedElement(new ElementProp { asset = "Prefabs/Objects/ToolExample", x = -250, y = -60, scale = 0 }), World.WORLD_POSITION.FRONT);
		_toolInstruction.animationComplete += _onToolAnimComplete;
		
		_touchPrompt = _world.addElement(new SpineAnimatedElement(new ElementProp {asset = "Prefabs/UI/TouchScreenPrompt", x = -250, y = -60, scale = .35f}), World.WORLD_POSITION.FRONT);
		_touchPrompt.visible = false;
		_touchPrompt.render();
		
		// 0 selects the flat screwdriver animations and any other value the phillips ones. The
		// value is drawn again each time the instruction is shown.
		_instructionType = SoltaRa.instance.random.getRandomInt(0, 1, string.Empty);
		
		_checkmarkTimer = 0;
		_inputTimer = 0;
		_noInputCount = 0;
		_autoFinishStep = -1;
		_currentStep = 0;
		_showHintTimer = 0;
		_voTimer = 0;
		_touchPromptTimer = 0;
		_touchPromptVOCount = 0;
		
		_introTimer = 0;
		_introStep = 0;
		
		// Analytics parameters sent with every StepCorrect and StepFail event. Item types other
		// than CAR, BULLDOZER and TRUCK get no BlueprintType entry.
		_flurryParamList = new Dictionary<string, string>();
		_flurryParamList.Add(PARAM_NAME.EventType.ToString(), EVENT_TYPE.GameEvent.ToString());
		_flurryParamList.Add(PARAM_NAME.ModeName.ToString(), MODE_NAME.Blueprints.ToString());
		
		switch (_scriptItemType)
		{
			case CHASSIS_ITEM.CAR:
				_flurryParamList.Add(PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.Racecar.ToString());
				break;
			case CHASSIS_ITEM.BULLDOZER:
				_flurryParamList.Add(PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.Bulldozer.ToString());
				break;
			case CHASSIS_ITEM.TRUCK:
				_flurryParamList.Add(PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.MonsterTruck.ToString());
				break;
		}
		
		_setScriptState(BLUEPRINTS_SCRIPT_STATE.INIT);
	}
	
	/// <summary>
	/// Total step count for a full build. The base returns 0, and FINISH_CURRENT_STEP compares it
	/// with _steps.Count to tell whether no step has been finished yet.
	/// </summary>
	protected virtual int _blueprintStepCount
	{
		get { return 0; }
	}
	
	protected WorldBlueprints _worldBlueprints
	{
		get { return _world as WorldBlueprints; }
	}

	/// <summary>
	/// Unsubscribes both animation callbacks before clearing and nulling references, so late Spine
	/// events cannot reach a disposed script.
	/// </summary>
	public override void dispose()
	{
		_toolInstruction.animationComplete -= _onToolAnimComplete;
		_workbench.animationComplete -= _onWorkbenchAnimComplete;
		
		_steps.Clear();
		_flurryParamList.Clear();
		
		base.dispose();
		
		_steps = null;
		_workbench = null;
		_blueprintVehicle = null;
		_checkmark = null;
		_spineFXBack = null;
		_spineFXFront = null;
		_wheelsAttached = null;
		_glow = null;
		_arrow = null;
		_toolInstruction = null;
		_touchPrompt = null;
		_flurryParamList = null;
	}
	
	protected override void _addEventListeners()
	{
		base._addEventListeners();
		
		SoltaRa.instance.input.inputEvent += _onEventInput;
	}

	/// <summary>
	/// Unsubscribes in the reverse order of _addEventListeners.
	/// </summary>
	protected override void _removeEventListeners()
	{
		SoltaRa.instance.input.inputEvent -= _onEventInput;
		
		base._removeEventListeners();
	}
	
	protected virtual void _initVehicle()
	{
	}
	
	protected virtual void _initBlueprintSteps()
	{
	}

	/// <summary>
	/// Sets the state and runs its entry actions at once. Several states call this again from
	/// inside their own branch, so entry actions can chain within one call.
	/// </summary>
	protected void _setScriptState(BLUEPRINTS_SCRIPT_STATE pState)
	{
		_scriptState = pState;
		switch (_scriptState)
		{
			case BLUEPRINTS_SCRIPT_STATE.INIT:
				Debug.Log("SET SCRIPT STATE INIT");
				
				_setScriptQueueEvents();
				
				_runChassisInstructionIntro(0);
				
				break;
			case BLUEPRINTS_SCRIPT_STATE.TO_CURRENT_STEP:
				Debug.Log("SET SCRIPT STATE TO CURRENT STEP");
				
				_touchPrompt.visible = false;
				
				_inputTimer = 0;
				_noInputCount = 0;
				_isHandlingOverflowQueue = false;
				
				// Example for a PORT_1 step: a car with 3 steps left keeps true and skips the
				// screw instruction, while 4 steps left gives false. For a bulldozer, both odd and
				// even counts give false. CHASSIS and PORT_9 always keep true.
				_skipNextScrewInStep = true;
				
				if ( _steps[_currentStep].port == CHASSIS_SENDER.CHASSIS || _steps[_currentStep].port == CHASSIS_SENDER.PORT_9 ) {
					_skipNextScrewInStep = true;
				} else if ( _scriptItemType == CHASSIS_ITEM.BULLDOZER && _steps.Count % 2 != 0 ) {
					_skipNextScrewInStep = false;
				} else if ( _steps.Count % 2 == 0 ) {
					_skipNextScrewInStep = false;
				}
				
				// With queued events waiting, the intro animation is skipped and the done handler
				// runs directly, so event handling resumes without delay.
				if ( _world.scriptStepQueue.Count > 0 ) {
					_isHandlingOverflowQueue = true;
					_onPlayIntroAnimationDone();
				} else {
					_playIntroAnimation(_currentStep);
				}
				
				break;
			case BLUEPRINTS_SCRIPT_STATE.FINISH_CURRENT_STEP:
				Debug.Log("SET SCRIPT STATE TO FINISH CURRENT STEP");
				
				_setScriptQueueEvents();
				
				// A chassis attach while any port still reports state, before any step is done,
				// diverts to TO_CLEAR_POWER_BLOCK. It returns before the analytics event is logged
				// and before the step is removed.
				if ( _lastSender == CHASSIS_SENDER.CHASSIS && ToyManager.instance.hasAnyPortState() && _steps.Count == _blueprintStepCount ) {
					_setScriptState(BLUEPRINTS_SCRIPT_STATE.TO_CLEAR_POWER_BLOCK);
					return;
				}
				
				ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.StepCorrect.ToString(), _flurryParamList);
				
				if ( _isHinting ) {
					_arrow.visible = false;
				}
				
				// The finish animation is started before RemoveAt, so the override can still read
				// _steps[_currentStep].
				_playFinishAnimation(_currentStep);
				
				_steps.RemoveAt(_currentStep);
				
				break;
			case BLUEPRINTS_SCRIPT_STATE.FINISH_OTHER_STEP:
				Debug.Log("SET SCRIPT STATE TO FINISH OTHER STEP");
				
				_setScriptQueueEvents();
				if ( _isHinting ) {
					_arrow.visible = false;
				}
				
				// Finds the first step on the same port as the input. Only the port is compared
				// here, not the item, and -1 means no step uses that port.
				int currentStepIndex = -1;
				foreach ( BlueprintStep pStep in _steps ) {
					if ( _lastSender == pStep.port ) {
						currentStepIndex = _steps.IndexOf(pStep);
						break;
					}
				}
				
				// For any port other than the four wheel ports, the suggested piece of the
				// abandoned current step is removed.
				if ( _steps[_currentStep].port != CHASSIS_SENDER.PORT_1 && _steps[_currentStep].port != CHASSIS_SENDER.PORT_2 
					&& _steps[_currentStep].port != CHASSIS_SENDER.PORT_3 && _steps[_currentStep].port != CHASSIS_SENDER.PORT_4 ) {
					_playLeaveAnimation(_currentStep);
				}
				
				// After 0.5 s, the matched step's intro plays and, through _autoFinishStep, its
				// finish follows.
				_world.getTweener().timer(0.5f, 0).onComplete(()=>{ if ( currentStepIndex != -1 ) _introAndFinishStep(currentStepIndex); });
				
				break;
			case BLUEPRINTS_SCRIPT_STATE.TO_WRONG_INPUT:
				Debug.Log("SET SCRIPT STATE TO WRONG STEP");
				
				ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.StepFail.ToString(), _flurryParamList);
				
				// Clears both the expected port and the port that received the wrong piece before
				// the wrong piece is shown.
				_blueprintVehicle.removePiece(_steps[_currentStep].port);
				_blueprintVehicle.removePiece(_lastSender);
				
				// When both removals hit the same port, the wrong piece is shown 0.6 s later
				// rather than immediately.
				if ( _lastSender == _steps[_currentStep].port ) {
					_world.getTweener().timer(0.6f, 0).onComplete(()=>{ _showWrongPiece(_lastSender, _lastItem); });
				} else {
					_showWrongPiece(_lastSender, _lastItem);
				}
				
				SoltaRa.instance.sound.playClip("Sound/vo/VO_158");
				
				// Arms the wrong-input escalation in _update: a reminder after 10 s, then an exit
				// to the main menu after the next timeout.
				_inputTimer = _INCORRENT_INPUT_TIME;
				_noInputCount = 0;
				
				break;
			case BLUEPRINTS_SCRIPT_STATE.TO_CLEAR_POWER_BLOCK:
				Debug.Log("SET SCRIPT STATE TO CLEAR POWER BLOCK");
				
				SoltaRa.instance.sound.stopAllClips();
				SoltaRa.instance.sound.playClip("Sound/vo/VO_209");
				
				// VO_209 is repeated every 15 s by _update for as long as this state lasts.
				_voTimer = _CLEAR_BLOCK_VO_TIME;
				
				_setScriptHandleEvents();
				
				break;
			case BLUEPRINTS_SCRIPT_STATE.COMPLETE:
				Debug.Log("SET SCRIPT STATE TO COMPLETE");
				
				_setScriptQueueEvents();
                
				_playCompleteAnimation();
				
				break;
		}
	}
	
	/// <summary>
	/// Shows the touch prompt after 0.5 s and waits for a mouse-up in _onEventInput. With
	/// pPromptScrewInBolt true, VO_306_edit plays after 5 s and then every 10 s. With false the
	/// timer stays 0, so no prompt voice plays.
	/// </summary>
	protected void _waitForTouchInput(bool pPromptScrewInBolt = true)
	{
		_waitingForTouchInput = true;
		
		_touchPromptVOCount = 0;
		if ( pPromptScrewInBolt ) {
			_touchPromptTimer = _TOUCH_PROMPT_VO_TIME_1;
		} else {
			_touchPromptTimer = 0;
		}
		
		_world.getTweener().timer(0.5f, 0).onComplete(()=>{ _touchPrompt.setAnimation(0, "enter", 1f, false, true); _touchPrompt.addAnimation(0, "hand", true);
															_touchPrompt.visible = true; });
	}
	
	/// <summary>
	/// Always restarts from the front of the list: an empty list completes the build, and anything
	/// left re-enters TO_CURRENT_STEP.
	/// </summary>
	protected void _goToNextStep()
	{
		_waitingForTouchInput = false;
		
		_touchPrompt.visible = false;
		
		_currentStep = 0;
		
		if ( _steps.Count == 0 ) {
			_setScriptState(BLUEPRINTS_SCRIPT_STATE.COMPLETE);
		} else {
			_setScriptState(BLUEPRINTS_SCRIPT_STATE.TO_CURRENT_STEP);
		}
	}
	
	/// <summary>
	/// Reacts only in TO_CURRENT_STEP, TO_WRONG_INPUT and TO_CLEAR_POWER_BLOCK. Events in any other
	/// state are dropped, not queued here.
	/// </summary>
	protected override void _handleScriptStepChassisRecess(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		switch (_scriptState)
		{
			case BLUEPRINTS_SCRIPT_STATE.TO_CURRENT_STEP:
				// Detach events that get past this check still overwrite _lastSender and _lastItem
				// below, although only attaches are acted on.
				if ( pEvent == TOY_EVENT.DETACHED && _lastSender == CHASSIS_SENDER.CHASSIS ) {
					return;
				}
				
				_lastSender = pSender;
				_lastItem = pItem;
				
				if ( pEvent == TOY_EVENT.ATTACHED )
				{
					if ( _steps[_currentStep].matches(pSender, pItem) || _checkCarTruckMuffler(pItem) ) // Correct step was input
					{
						_worldBlueprints.stopVoWithCharacter();
						
						if ( !_isHandlingOverflowQueue )
							_setScriptState(BLUEPRINTS_SCRIPT_STATE.FINISH_CURRENT_STEP);
						else
							_setScriptState(BLUEPRINTS_SCRIPT_STATE.FINISH_OTHER_STEP);
					} else if ( _steps[_currentStep].port == CHASSIS_SENDER.CHASSIS ) { // Correct input of anything else when no chassis attached yet is incorrect
						// Re-entering TO_CURRENT_STEP replays the intro and resets the input timer
						// and the hint level.
						_worldBlueprints.playVoWithCharacter("Sound/vo/VO_139");
						_setScriptState(BLUEPRINTS_SCRIPT_STATE.TO_CURRENT_STEP);
					} else if ( _steps[_currentStep].port == CHASSIS_SENDER.PORT_9 ) {
						if ( _lastSender == CHASSIS_SENDER.PORT_9 ) { // Correct input of anything else when no rocket (for bulldozer) is attached; Moving the rocket after the first attach will enter the code below as port_5 is chassis
							_setScriptState(BLUEPRINTS_SCRIPT_STATE.TO_WRONG_INPUT);
						} else { // Ignore correct input and re-vo it to not confuse the kid into thinking this was the wrong step
							if ( _lastSender == CHASSIS_SENDER.CHASSIS ) {
								return;
							}
							
							_worldBlueprints.playVoWithCharacter("Sound/vo/VO_139");
							_inputTimer = _STEP_NO_INPUT_TIME;
						}
					} else if ( _inputMatchesDifferentStep(pSender, pItem) ) { // Correct input of any other step should end the current step and run the correct step
						_worldBlueprints.stopVoWithCharacter();
						
						_setScriptState(BLUEPRINTS_SCRIPT_STATE.FINISH_OTHER_STEP);
					} else { // Incorrect input
						// Three kinds of wrong attach are ignored, each leaving the state
						// unchanged: the script's own chassis item type, any CHASSIS sender, and
						// PORT_5 when the cloud mode string is "bulldozer".
						if ( _lastItem == _scriptItemType ) { // Chassis type input did nothing
							return;
						}
						if ( _lastSender == CHASSIS_SENDER.CHASSIS ) { // Avoid bug where attaching wheels will always show incorrect input
							return;
						}
						if ( SoltaRa.instance.getString(CLOUD.STRING_BLUEPRINT_MODE) == "bulldozer" && _lastSender == CHASSIS_SENDER.PORT_5 ) { // Avoid bug where when 5 is chassis, you cannot attach 5. 
							return;
						}
						
						if ( _isHinting ) {
							_removeHint();
						}
						
						_setScriptState(BLUEPRINTS_SCRIPT_STATE.TO_WRONG_INPUT);
					}
				}
				break;
			case BLUEPRINTS_SCRIPT_STATE.TO_WRONG_INPUT:
				// Waits until the exact wrong piece, on the same port with the same item, is
				// detached before recovering.
				if ( pEvent == TOY_EVENT.DETACHED && pItem == _lastItem && pSender == _lastSender )
				{
					_removePiece(pSender);
					
					_worldBlueprints.stopVoWithCharacter();
					
					bool hasActivePiece = false;
					foreach ( BlueprintStep piece in _steps ) {
						if ( piece.port == _lastSender ) {
							hasActivePiece = true;
							break;
						}
					}
					// If no remaining step covers this port, a new step for it is inserted at the
					// front. The piece that TO_WRONG_INPUT removed from that port then has to be
					// attached again first.
					if ( !hasActivePiece ) {
						_steps.Insert(0, new BlueprintStep(_scriptItemType, _lastSender));
					}
					
					// The 0.6 s delay lets the removal show before the current step restarts.
					_world.getTweener().timer(0.6f, 0).onComplete(()=>{ _setScriptState(BLUEPRINTS_SCRIPT_STATE.TO_CURRENT_STEP); } );
				}
				break;
			case BLUEPRINTS_SCRIPT_STATE.TO_CLEAR_POWER_BLOCK:
				// Re-entering TO_CLEAR_POWER_BLOCK here replays VO_209 and restarts its 15 s
				// repeat.
				if ( pEvent == TOY_EVENT.ATTACHED && pSender == CHASSIS_SENDER.CHASSIS )
				{
					if ( ToyManager.instance.hasAnyPortState() ) {
						_setScriptState(BLUEPRINTS_SCRIPT_STATE.TO_CLEAR_POWER_BLOCK);
					} else {
						_setScriptState(BLUEPRINTS_SCRIPT_STATE.FINISH_CURRENT_STEP);
					}
				} else if ( pEvent == TOY_EVENT.DETACHED && pSender != CHASSIS_SENDER.CHASSIS && ToyManager.instance.isChassisConnected && !ToyManager.instance.hasAnyPortState() ) {
					_setScriptState(BLUEPRINTS_SCRIPT_STATE.FINISH_CURRENT_STEP);
				}
				break;
		}
	}
	
	protected override void _handleScriptStepToolTray(TOY_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
	}
	
	/// <summary>
	/// True when some step other than the current one accepts this sender and item. The current
	/// step is excluded by the != comparison.
	/// </summary>
	private bool _inputMatchesDifferentStep(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem)
	{
		foreach ( BlueprintStep pStep in _steps ) {
			if ( pStep.matches(pSender, pItem) && pStep != _steps[_currentStep] ) {
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// At PORT_6, the CAR and TRUCK item types are accepted in place of each other. On every other
	/// port this returns false.
	/// </summary>
	private bool _checkCarTruckMuffler(CHASSIS_ITEM pItem)
	{
		if ( _steps[_currentStep].port == CHASSIS_SENDER.PORT_6 ) {
			if ( _steps[_currentStep].item == CHASSIS_ITEM.TRUCK && pItem == CHASSIS_ITEM.CAR )
				return true;
			else if ( _steps[_currentStep].item == CHASSIS_ITEM.CAR && pItem == CHASSIS_ITEM.TRUCK )
				return true;
		}
		
		return false;
	}
	
	protected virtual void _playIntroAnimation(int pStep)
	{
	}
	
	/// <summary>
	/// Suggests the script's own item type at the step's port, not the step's item. Each listed
	/// case also rearms the input timer through _onHintIntroAnimationDone. A port not listed does
	/// neither.
	/// </summary>
	protected void _hintIntroAnimation(int pStep)
	{
		switch ( _steps[pStep].port )
		{
			case CHASSIS_SENDER.CHASSIS:
				_blueprintVehicle.rotationZ = 0;
				_blueprintVehicle.y = 0;
				_blueprintVehicle.suggestBlock();
				
				_onHintIntroAnimationDone();
				break;
			case CHASSIS_SENDER.PORT_9:
				_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_9, _scriptItemType, true);
				
				_onHintIntroAnimationDone();
				break;
			case CHASSIS_SENDER.PORT_7:
				_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_7, _scriptItemType, true);
				
				_onHintIntroAnimationDone();
				break;
			case CHASSIS_SENDER.PORT_6:
				_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_6, _scriptItemType, true);
				
				_onHintIntroAnimationDone();
				break;
			case CHASSIS_SENDER.PORT_5:
				_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_5, _scriptItemType, true);
				
				_onHintIntroAnimationDone();
				break;
			case CHASSIS_SENDER.PORT_8:
				_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_8, _scriptItemType, true);
				
				_onHintIntroAnimationDone();
				break;
			case CHASSIS_SENDER.PORT_2:
				_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType, true);
				
				_onHintIntroAnimationDone();
				break;
			case CHASSIS_SENDER.PORT_4:
				_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType, true);
				
				_onHintIntroAnimationDone();
				break;
			case CHASSIS_SENDER.PORT_1:
				_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType, true);
				
				_onHintIntroAnimationDone();
				break;
			case CHASSIS_SENDER.PORT_3:
				_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType, true);
				
				_onHintIntroAnimationDone();
				break;
		}
	}
	
	/// <summary>
	/// If an auto-finish is pending, that step's finish animation plays and the step is removed
	/// without waiting for input. Otherwise events are handled again and the 12 s no-input timer
	/// starts.
	/// </summary>
	protected virtual void _onPlayIntroAnimationDone()
	{
		if ( _autoFinishStep != -1 ) {
			_playFinishAnimation(_autoFinishStep);
			_steps.RemoveAt(_autoFinishStep);
			_autoFinishStep = -1;
		} else {
			_setScriptHandleEvents();
			_inputTimer = _STEP_NO_INPUT_TIME;
			_noInputCount = 0;
		}
	}
	
	protected virtual void _onHintIntroAnimationDone()
	{
		_inputTimer = _STEP_NO_INPUT_TIME;
	}
	
	protected virtual void _playFinishAnimation(int pStep)
	{
	}
	
	/// <summary>
	/// CHASSIS and PORT_9 steps go straight to the next step. Any other port waits for a tap on the
	/// touch prompt first.
	/// </summary>
	protected virtual void _onPlayFinishAnimationDone()
	{
		if ( _lastSender != CHASSIS_SENDER.CHASSIS && _lastSender != CHASSIS_SENDER.PORT_9 ) {
			_waitForTouchInput();
		} else {
			_goToNextStep();
		}
	}
	
	protected virtual void _hintFinishAnimation(int pStep, bool pSetHintTimer = true)
	{
	}
	
	/// <summary>
	/// Ends a hint and rearms the no-input timer at 12 × 2 = 24 s. The arrow is shrunk only if it
	/// was scaled above 0.1 and is set to 0 afterwards.
	/// </summary>
	protected virtual void _onHintFinishAnimationDone()
	{	
		_isHinting = false;
		_inputTimer = _STEP_NO_INPUT_TIME*_TIME_MULTIPLIER;
		
		if ( _arrow.scale > 0.1f ) {
			_arrow.clearTrack(0);
			WMTweenUtils.easeBounceOut(_arrow, _world.getTweener(), false, 0f, false).onComplete(()=>{ _arrow.scale = 0; });
		}
	}
	
	// Basically undo the hint
	protected void _removeHint()
	{
		_isHinting = false;
		
		SoltaRa.instance.sound.stopAllClips();
		_blueprintVehicle.setBoltInvisible(_steps[_currentStep].port);
		_blueprintVehicle.removePiece(_steps[_currentStep].port);
		
		_arrow.visible = false;
	}
	
	protected virtual void _playCompleteAnimation()
	{
	}
	
	/// <summary>
	/// Removes the suggested piece for ports 1 to 8. CHASSIS and PORT_9 are left untouched.
	/// </summary>
	protected void _playLeaveAnimation(int pStep)
	{
		switch ( _steps[pStep].port ) {
			case CHASSIS_SENDER.PORT_7:
				_blueprintVehicle.removePiece(CHASSIS_SENDER.PORT_7);
				break;
			case CHASSIS_SENDER.PORT_6:
				_blueprintVehicle.removePiece(CHASSIS_SENDER.PORT_6);
				break;
			case CHASSIS_SENDER.PORT_5:
				_blueprintVehicle.removePiece(CHASSIS_SENDER.PORT_5);
				break;
			case CHASSIS_SENDER.PORT_8:
				_blueprintVehicle.removePiece(CHASSIS_SENDER.PORT_8);
				break;
			case CHASSIS_SENDER.PORT_2:
				_blueprintVehicle.removePiece(CHASSIS_SENDER.PORT_2);
				break;
			case CHASSIS_SENDER.PORT_4:
				_blueprintVehicle.removePiece(CHASSIS_SENDER.PORT_4);
				break;
			case CHASSIS_SENDER.PORT_1:
				_blueprintVehicle.removePiece(CHASSIS_SENDER.PORT_1);
				break;
			case CHASSIS_SENDER.PORT_3:
				_blueprintVehicle.removePiece(CHASSIS_SENDER.PORT_3);
				break;
		}
	}
	
	/// <summary>
	/// Records pStep so that _onPlayIntroAnimationDone finishes and removes it right after its
	/// intro.
	/// </summary>
	protected void _introAndFinishStep(int pStep)
	{
		_autoFinishStep = pStep;
		_playIntroAnimation(pStep);
	}
	
	/// <summary>
	/// Uses the wheel flags to accept each wheel port only once. A second attach on the same wheel,
	/// or a sender outside PORT_1 to PORT_4, replays VO_139, restarts the current step and returns
	/// false.
	/// </summary>
	protected bool _checkWheelStep()
	{
		bool wheelCheck = false;
		switch ( _lastSender ) 
		{
			case CHASSIS_SENDER.PORT_1:
				if ( !_wheelsAttached[0] ) {
					wheelCheck = true;
					_wheelsAttached[0] = true;
					_rotateAndConnectWheel(CHASSIS_SENDER.PORT_1);
				}
				break;
			case CHASSIS_SENDER.PORT_2:
				if ( !_wheelsAttached[1] ) {
					wheelCheck = true;
					_wheelsAttached[1] = true;
					_rotateAndConnectWheel(CHASSIS_SENDER.PORT_2);
				}
				break;
			case CHASSIS_SENDER.PORT_3:
				if ( !_wheelsAttached[2] ) {
					wheelCheck = true;
					_wheelsAttached[2] = true;
					_rotateAndConnectWheel(CHASSIS_SENDER.PORT_3);
				}
				break;
			case CHASSIS_SENDER.PORT_4:
				if ( !_wheelsAttached[3] ) {
					wheelCheck = true;
					_wheelsAttached[3] = true;
					_rotateAndConnectWheel(CHASSIS_SENDER.PORT_4);
				}
				break;
		}
		
		if ( !wheelCheck ) { // Wheel was already attached
			_worldBlueprints.playVoWithCharacter("Sound/vo/VO_139");
			_setScriptState(BLUEPRINTS_SCRIPT_STATE.TO_CURRENT_STEP);
			return false;
		} else { // Correct wheel screwed in
			// Only the first wheel of the build shows the screw instruction. Every later wheel
			// sets the skip flag, so its bolt is attached without it.
			if ( _firstWheelAttached ) {
				_skipNextScrewInStep = true;
			} else {
				_firstWheelAttached = true;
				_skipNextScrewInStep = false;
			}
			
			return true;
		}
	}
	
	public virtual void onScreenBurstComplete()
	{
	}
	
	/// <summary>
	/// _update hides the checkmark 2 s after this call through _checkmarkTimer.
	/// </summary>
	protected virtual void _showCheckmark()
	{
		_checkmarkTimer = _CHECKMARK_SHOW_TIME;
		
		_checkmark.scale = 0.75f;
		_checkmark.setAnimation(0, "checkmark", 1f, false, true);
		_checkmark.addAnimation(0, "idle", false, 0);
	}
	
	protected virtual void _hideCheckmark()
	{
		_world.getTweener().tween(_checkmark, .15f, new Dictionary<string, float>{{"scale", 1.1f}}, true, EASE.OUT);
		// When the shrink to scale 0 completes, _showToolInstruction continues the finish
		// sequence.
		_world.getTweener().tween(_checkmark, .15f, new Dictionary<string, float>{{"scale", 0f}}, false, EASE.IN).onComplete(_showToolInstruction);
	}
	
	/// <summary>
	/// Does nothing for CHASSIS and PORT_9. For other ports it either plays the screwdriver demo,
	/// where VO_164 is followed by the bolt and the spin, or attaches the bolt at once and
	/// continues after 2.5 s.
	/// </summary>
	private void _showToolInstruction()
	{
		Debug.Log("[ScriptBlueprintBase] _showToolInstruction with _lastSender = " + _lastSender);
		
		if ( _lastSender != CHASSIS_SENDER.CHASSIS && _lastSender != CHASSIS_SENDER.PORT_9 ) {
			if ( !_skipNextScrewInStep ) {
				_instructionType = SoltaRa.instance.random.getRandomInt(0, 1, string.Empty);
				
				_toolInstruction.setAnimation(0, _instructionType == 0 ? "flat_enter_idle" : "phillips_enter_idle", 1, true, true);
				_toolInstruction.addAnimation(0, _instructionType == 0 ? "flat_enter_leave" : "phillips_enter_leave" , false, 0);
				_toolInstruction.addAnimation(0, _instructionType == 0 ? "flat_insert" : "phillips_insert", false, 0);
				
				WMTweenUtils.easeBounceIn(_toolInstruction, _world.getTweener());
				
				// The bolt is attached only after VO_164 ends. The queued spin animation then
				// triggers _onToolAnimComplete.
				SoltaRa.instance.sound.playClip("Sound/vo/VO_164").onComplete(()=>{ _attachBolt();
				_toolInstruction.addAnimation(0, _instructionType == 0 ? "flat_spin" : "phillips_spin", false, 0); });
			} else {
				_attachBolt();
				
				_world.getTweener().timer(2.5f, 0).onComplete(()=>{ _onPlayFinishAnimationDone(); });
			}
		}
	}
	
	/// <summary>
	/// When either spin animation ends, the tool bounces out and the finish sequence goes on to
	/// _onPlayFinishAnimationDone.
	/// </summary>
	private void _onToolAnimComplete(TrackEntry t)
	{
		switch ( t.animation.name )
		{
			case "flat_spin":
			case "phillips_spin":
				WMTweenUtils.easeBounceOut(_toolInstruction, _world.getTweener(), false, 0f, true).onComplete(_onPlayFinishAnimationDone);
				break;
		}
	}
	
	private void _attachBolt()
	{
		_blueprintVehicle.attachPortBolt(_lastSender, _scriptItemType);
	}
	
	/// <summary>
	/// Each rotation tweens rotationY over 0.85 s to an angle supplied by the subclass.
	/// </summary>
	protected void _rotateVehicle(VEHICLE_ROTATION pRot)
	{
		switch ( pRot )
		{
			case VEHICLE_ROTATION.LEFT:
				_world.getTweener().tween(_blueprintVehicle, 0.85f, new Dictionary<string, float>{{"rotationY", _ROTATION_Y_LEFT}}, true, EASE.IN);
				break;
			case VEHICLE_ROTATION.RIGHT:
				_world.getTweener().tween(_blueprintVehicle, 0.85f, new Dictionary<string, float>{{"rotationY", _ROTATION_Y_RIGHT}}, true, EASE.IN);
				break;
			case VEHICLE_ROTATION.BACK:
				_world.getTweener().tween(_blueprintVehicle, 0.85f, new Dictionary<string, float>{{"rotationY", _ROTATION_Y_BACK}}, true, EASE.IN);
				break;
			case VEHICLE_ROTATION.ORTHO:
				_world.getTweener().tween(_blueprintVehicle, 0.85f, new Dictionary<string, float>{{"rotationY", _ROTATION_Y_BLOCK}}, true, EASE.IN);
				break;
		}
	}
	
	protected virtual void _showWrongPiece(CHASSIS_SENDER pPort, CHASSIS_ITEM pType = CHASSIS_ITEM.NONE)
	{
	}
	
	protected void _removePiece(CHASSIS_SENDER pPort)
	{
		_blueprintVehicle.removePiece(pPort);
	}
	
	protected virtual void _rotateAndConnectWheel(CHASSIS_SENDER pSender, bool pIsHint = false)
	{
	}
	
	protected virtual void _attachWheel(CHASSIS_SENDER pPort, bool pIsHint = false)
	{
	}
	
	protected virtual string _getPartNameVO()
	{
		return string.Empty;
	}
	
	/// <summary>
	/// Fades the glow in over 0.2 s, then out over 0.15 s. The fade-out is passed a 0.15 s value,
	/// read here as its delay.
	/// </summary>
	protected virtual void _highlightPart()
	{
		_world.getTweener().tween(_glow, 0.2f, new Dictionary<string, float> { {"alpha",1} }, true, EASE.LINEAR);
		_world.getTweener().tween(_glow, 0.15f, new Dictionary<string, float> { {"alpha",0} }, false, EASE.LINEAR, 0.15f);
	}
	
	/// <summary>
	/// Step 0 arms the intro timer. When it expires, step 1 slides the workbench in and sets its
	/// timeScale to 1. Step 1 does not rearm the timer: the chain continues when blueprints_intro
	/// completes and sets the timer to 1. Step 2 lowers the bench and rearms 0.5 s, and step 3
	/// tilts it down.
	/// </summary>
	private void _runChassisInstructionIntro(int pStep)
	{
		switch ( pStep ) {
			case 0:
				_introTimer = 0.5f;
				break;
			case 1:
				WMTweenUtils.easeSlideInFromDir(_workbench, _world.getTweener(), TWEEN_DIR.LEFT, 0).onComplete(()=>{ _workbench.timeScale = 1f; });
				break;
			case 2:
				_world.getTweener().tween(_workbench, 0.4f, new Dictionary<string, float>{{"y", _BENCH_LOW_Y}}, true, EASE.QUAD).onComplete(()=>{ 
					_introTimer = 0.5f; });
				_blueprintVehicle.suggestBlock();
				break;
			case 3:
				_workbench.setAnimation(0, "blueprints_tilt_down", 0.5f, false, false);
				// Reuses _TRUCK_WHEEL_LEFT_FRONT_X, which is 85, as the vehicle's rotationZ
				// target.
				_world.getTweener().tween(_blueprintVehicle, 0.5f, new Dictionary<string, float>{{"rotationZ", _TRUCK_WHEEL_LEFT_FRONT_X}}, true, EASE.QUAD_IN);
				break;
			
		}
	}
	
	/// <summary>
	/// Animation-complete events from the workbench move the intro and block flow forward.
	/// blueprints_tilt_down ends INIT, and blueprints_tilt_up connects the block and, after
	/// SFX_APP_13, runs the finish sequence.
	/// </summary>
	private void _onWorkbenchAnimComplete(TrackEntry t)
	{
		switch ( t.animation.name )
		{
			case "blueprints_intro":
				_introTimer = 1;
				break;
			case "blueprints_tilt_down":
				_setScriptState(BLUEPRINTS_SCRIPT_STATE.TO_CURRENT_STEP);
				break;
			case "blueprints_tilt_up":
				_blueprintVehicle.connectBlock();
				SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_13").onComplete(_onPlayFinishAnimationDone);
				break;
			case "blueprints_fadeout":
				_workbench.visible = false;
				break;
		}
	}
	
	/// <summary>
	/// During INIT only the intro timer runs. The early return keeps the hint, input, checkmark,
	/// power block and touch prompt timers from ticking until the intro ends.
	/// </summary>
	protected override void _update (float dt)
	{
		base._update (dt);
		
		if ( _scriptState == BLUEPRINTS_SCRIPT_STATE.INIT ) {
			if ( _introTimer > 0 ) {
				_introTimer -= dt;
				if ( _introTimer <= 0 ) {
					_introStep++;
					_runChassisInstructionIntro(_introStep);
				}
			}
			return;
		} else {
			if ( _showHintTimer > 0 && _isHinting ) {
				_showHintTimer -= dt;
				if ( _showHintTimer <= 0 ) {
					_onHintFinishAnimationDone();
				}
			}
			
			// One timer drives both escalation ladders. Each level either rearms it through
			// _onHintFinishAnimationDone or a clip callback, or leaves the script.
			if ( _inputTimer > 0 ) {
				_inputTimer -= dt;
				if ( _inputTimer <= 0 ) {
					switch ( _scriptState ) 
					{
						case BLUEPRINTS_SCRIPT_STATE.TO_CURRENT_STEP:
							switch ( _noInputCount ) 
							{
								// First timeout after 12 s: VO_139 when a chassis is expected,
								// otherwise VO_139_b. The part is then highlighted and its name
								// voiced, and the hint ends with a 24 s timer.
								case 0:
									++_noInputCount;
									
									_showHintTimer = 0;
									_isHinting = true;
									
									SoltaRa.instance.sound.stopAllClips();
									if ( _steps[_currentStep].port == CHASSIS_SENDER.CHASSIS ) {
										SoltaRa.instance.sound.playClip("Sound/vo/VO_139").onComplete(()=>{ _highlightPart();
											SoltaRa.instance.sound.playClip(_getPartNameVO()).onComplete(_onHintFinishAnimationDone); });
									} else {
										SoltaRa.instance.sound.playClip("Sound/vo/VO_139_b").onComplete(()=>{ _highlightPart();
											SoltaRa.instance.sound.playClip(_getPartNameVO()).onComplete(_onHintFinishAnimationDone); });
									}
									
									break;
								// Second level: for a chassis step this repeats the first hint.
								// For a port step, the part is highlighted and named, then the
								// finish hint plays with false passed for its timer and VO_156
								// follows.
								case 1:
									++_noInputCount;
									
									_showHintTimer = 0;
									_isHinting = true;
									
									SoltaRa.instance.sound.stopAllClips();
									if ( _steps[_currentStep].port == CHASSIS_SENDER.CHASSIS ) {
										SoltaRa.instance.sound.playClip("Sound/vo/VO_139").onComplete(()=>{ 
											_highlightPart(); SoltaRa.instance.sound.playClip(_getPartNameVO()).onComplete(_onHintFinishAnimationDone); 
										});
									} else {
										_highlightPart(); 
										SoltaRa.instance.sound.playClip(_getPartNameVO()).onComplete(()=>{ 
											_hintFinishAnimation(_currentStep, false); 
											SoltaRa.instance.sound.playClip("Sound/vo/VO_156", _steps[_currentStep].port == CHASSIS_SENDER.PORT_9 ? 0 : 1)
											.onComplete(_onHintFinishAnimationDone); 
										});
									}
									
									break;
								// Third level: a chassis step plays VO_146 and then the finish
								// hint with its timer flag true. In that branch, only the
								// _showHintTimer countdown above can call
								// _onHintFinishAnimationDone. A port step shows the tighten arrow
								// and voices VO_169.
								case 2:
									++_noInputCount;
									
									_showHintTimer = 0;
									_isHinting = true;
									if ( _steps[0].port == CHASSIS_SENDER.CHASSIS ) {
										SoltaRa.instance.sound.playClip("Sound/vo/VO_146").onComplete(()=>{ 
											_hintFinishAnimation(_currentStep); 
										});
									} else {
										_highlightPart();
										SoltaRa.instance.sound.playClip("Sound/vo/VO_156",0).onComplete(()=>{ 
											_arrow.setAnimation(0, "tighty", 1, true, true);
											WMTweenUtils.easeBounceIn(_arrow, _world.getTweener());
											_hintFinishAnimation(_currentStep, false); 
											SoltaRa.instance.sound.playClip("Sound/vo/VO_169").onComplete(_onHintFinishAnimationDone); 
										});
									}
									
									break;
								// Fourth timeout: events are queued, VO_157 plays, and the script
								// returns to the main menu.
								case 3:
									_setScriptQueueEvents();
									
									SoltaRa.instance.sound.stopAllClips();
									SoltaRa.instance.sound.playClip("Sound/vo/VO_157").onComplete(()=>{ ConstantsEvent.dispatchFlowEvent(FLOW.RETURN_TO_MAIN_MENU); });
									
									break;
							}
							break;
						case BLUEPRINTS_SCRIPT_STATE.TO_WRONG_INPUT:
							switch ( _noInputCount )
							{
								// Example: 10 s after a wrong input VO_158 replays, and 10 s after
								// that clip ends the next timeout exits to the main menu.
								case 0:
									++_noInputCount;
									
									SoltaRa.instance.sound.stopAllClips();
									SoltaRa.instance.sound.playClip("Sound/vo/VO_158").onComplete(()=>{ _inputTimer = _INCORRENT_INPUT_TIME; });
									break;
								case 1:
									_setScriptQueueEvents();
									
									SoltaRa.instance.sound.stopAllClips();
									SoltaRa.instance.sound.playClip("Sound/vo/VO_159").onComplete(()=>{ 
										SoltaRa.instance.sound.playClip("Sound/vo/VO_160").onComplete(()=>{ 
											ConstantsEvent.dispatchFlowEvent(FLOW.RETURN_TO_MAIN_MENU); 
									}); });
									
									break;
							}
							break;
					}
				}
			}
		}
		
		if ( _checkmarkTimer > 0 ) {
			_checkmarkTimer -= dt;
			if ( _checkmarkTimer <= 0 ) {
				_hideCheckmark();
			}
		}
		
		if ( _scriptState == BLUEPRINTS_SCRIPT_STATE.TO_CLEAR_POWER_BLOCK && _voTimer > 0 ) {
			_voTimer -= dt;
			if ( _voTimer <= 0 ) {
				SoltaRa.instance.sound.playClip("Sound/vo/VO_209");
				_voTimer = _CLEAR_BLOCK_VO_TIME;
			}
		}
		
		// The touch prompt voice repeats only while a tap is awaited and the timer was armed by
		// _waitForTouchInput. The first play comes after 5 s and each later one after 10 s.
		if ( _touchPromptTimer > 0 && _waitingForTouchInput) {
			_touchPromptTimer -= dt;
			if ( _touchPromptTimer <= 0 ) {
				if ( _touchPromptVOCount < 1 )
					SoltaRa.instance.sound.playClip("Sound/vo/VO_306_edit");
				else
					SoltaRa.instance.sound.playClip("Sound/vo/VO_306_edit");
				
				_touchPromptVOCount += 1;
				
				_touchPromptTimer = _TOUCH_PROMPT_VO_TIME_2;
			}
		}
	}

	/// <summary>
	/// Ignores input while paused. Only a mouse-up while the touch prompt is waiting has an effect:
	/// it stops audio and advances to the next step.
	/// </summary>
	protected virtual void _onEventInput(INPUT_TYPE input, INPUT_PHASE phase, WMPointer pointer)
	{	
		if ( ConstantsApp.isPaused ) {
			return;
		}
		
		switch ( input )
		{
			case INPUT_TYPE.MOUSE:
				switch ( phase )
				{
					case INPUT_PHASE.UP:
						if ( _waitingForTouchInput ) {
							SoltaRa.instance.sound.stopAllClips();
							_goToNextStep();
						}
						break;
				}
				break;
		}
	}
}
