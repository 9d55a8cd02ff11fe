/*
 * Reacts to chassis and tool-tray toy events during free play. An attach that arrives away from
 * the matching workbench location is cached, the workbench is moved, and later steps queue until
 * handleCachedChassisEvent or handleCachedToolEvent replays it. Port events turn the vehicle to
 * face the port, then connect or remove pieces and bulldozer treads. Detaching the chassis body
 * after a complete or full build starts a reward sequence: a turn, a sound, then a Spine
 * "ScreenBurst" whose completion shows a matching scene, or spins a mixed build. While it spins,
 * update applies a velocity that mouse swipes add to.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScriptFreePlayBranchingStart : ScriptFreePlayBase 
{
	/// <summary>
	/// Base spin rate added to rotationY per second, which the spin eases back to when not swiping.
	/// It is also used as the x coordinate of the complete bulldozer.
	/// </summary>
	private const float _VEHICLE_ROT_FREQ 		= 15f;

	/// <summary>
	/// Complete model chosen for the reward (bulldozer, truck or car), or null for a mixed build;
	/// _onFXAnimComplete branches on which one it is.
	/// </summary>
	private VehicleComplete _vehicleFBX;

	/// <summary>
	/// Set only when the mixed-build reward starts; update spins the vehicle only while it is true,
	/// and every chassis event clears it.
	/// </summary>
	private bool 			_isVehicleRotating;
	/// <summary>
	/// Current spin rate, raised by swipes and decayed in update.
	/// </summary>
	private float			_vehicleRotVel;
	/// <summary>
	/// Last pointer x, so each move adds only the change since the previous one.
	/// </summary>
	private float			_prevPointerPosX;
	/// <summary>
	/// True between mouse down and mouse up; while true, update decays the spin toward zero instead
	/// of toward the base rate.
	/// </summary>
	private bool			_swiping;

	public ScriptFreePlayBranchingStart( WorldFreePlay pWorld ) : base( pWorld ) 
	{
		// Paired with the unsubscribe in dispose.
		_worldFreePlay.spineFX.animationComplete += _onFXAnimComplete;
			
		_isVehicleRotating 	= false;
		_swiping			= false;
		_vehicleRotVel = _VEHICLE_ROT_FREQ;
	}

	public override void dispose()
	{
		// Must come before base.dispose, because the base class nulls _worldFreePlay.
		_worldFreePlay.spineFX.animationComplete -= _onFXAnimComplete;

		base.dispose();

		_vehicleFBX = null;
	}

	protected override void _addEventListeners()
	{
		// Mirrored in _removeEventListeners; the leave-animation event is what resumes handling
		// after a complete vehicle drives off.
		SoltaRa.instance.input.inputEvent += _onEventInput;
		SoltaRa.instance.dispatcher.addEventListener( EVENT.VEHICLE_LEAVE_ANIM_COMPLETE,      		_onVehicleLeaveAnimComplete );

		base._addEventListeners();
	}

	protected override void _removeEventListeners()
	{
		SoltaRa.instance.input.inputEvent -= _onEventInput;
		SoltaRa.instance.dispatcher.removeEventListener( EVENT.VEHICLE_LEAVE_ANIM_COMPLETE,      	_onVehicleLeaveAnimComplete );

		base._removeEventListeners();
	}
		
	/// <summary>
	/// Replays the chassis event cached when an attach arrived away from the chassis recess, then
	/// switches the script from queueing events back to handling them.
	/// </summary>
	public void handleCachedChassisEvent()
	{
		_worldFreePlay.setShouldUseCachedEvent( false );

		_handleScriptStepChassisRecess( _worldFreePlay.cachedEvent.chassisSender, _worldFreePlay.cachedEvent.chassisItem,  _worldFreePlay.cachedEvent.toyEvent, 0 );

		_setScriptHandleEvents();
	}
	
	/// <summary>
	/// Same as handleCachedChassisEvent, for a tool event cached away from the tool tray.
	/// </summary>
	public void handleCachedToolEvent()
	{
		_worldFreePlay.setShouldUseCachedEvent( false );

		_handleScriptStepToolTray( _worldFreePlay.cachedEvent.toolItem,  _worldFreePlay.cachedEvent.toyEvent, 0 );

		_setScriptHandleEvents();
	}

	/// <summary>
	/// Handles one chassis step. A chassis-body attach first prunes the queued steps; then the
	/// event either is cached while the workbench moves, drives the reward on a body detach, or
	/// connects or removes a piece on a port.
	/// </summary>
	protected override void _handleScriptStepChassisRecess( CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue )
	{
		// Extra bit of validation to make sure we never send an incorrect sender/event mix
		if(pSender == CHASSIS_SENDER.CHASSIS && pEvent == TOY_EVENT.ATTACHED)
		{
			// A new list is built because entries cannot be removed from the queue while foreach
			// walks it; it replaces the queue below.
			List<ScriptStepData> tempStepDataArray 	= new List<ScriptStepData>();
			bool removeFlag 		= false;

			// Record whether a bulldozer attach for ports 1 to 4 is still queued, to decide which
			// treads survive.
			bool bull1Tread 		= false;
			bool bull2Tread 		= false;
			bool bull3Tread 		= false;
			bool bull4Tread 		= false;

			foreach(ScriptStepData stepData in _world.scriptStepQueue)
			{
				// Reset per entry so only the current entry's detach check decides whether it is
				// dropped.
				removeFlag = false;

				// Checks for detachment in queue
				if(stepData.toyEvent == TOY_EVENT.DETACHED)
				{
					// Checks for reattachment in queue
					foreach(ScriptStepData _stepData in _world.scriptStepQueue)
					{
						// A DETACHED entry is dropped when any queued ATTACHED entry has the same
						// sender, wherever it sits. For example, [PORT_1 DETACHED, PORT_1
						// ATTACHED] becomes [PORT_1 ATTACHED]. ATTACHED entries are always kept.
						if(_stepData.chassis_sender == stepData.chassis_sender && _stepData.toyEvent == TOY_EVENT.ATTACHED)
						{
							removeFlag = true;
							break;
						}
					}
				}

				// Only bulldozer attaches on ports 1 to 4 matter, since those are the tread ports.
				if(stepData.toyEvent == TOY_EVENT.ATTACHED && stepData.chassis_item == CHASSIS_ITEM.BULLDOZER)
				{
					if(stepData.chassis_sender == CHASSIS_SENDER.PORT_1) { bull1Tread = true; }
					if(stepData.chassis_sender == CHASSIS_SENDER.PORT_2) { bull2Tread = true; }
					if(stepData.chassis_sender == CHASSIS_SENDER.PORT_3) { bull3Tread = true; }
					if(stepData.chassis_sender == CHASSIS_SENDER.PORT_4) { bull4Tread = true; }
				}

				if(!removeFlag) { tempStepDataArray.Add(stepData); }
			}
			
			_world.scriptStepQueue.Clear();
			_world.scriptStepQueue = tempStepDataArray;

			// Ports 1 and 3 share one tread and ports 2 and 4 the other. If either port of a pair
			// has no queued bulldozer attach, that tread is removed now. For example, a bulldozer
			// queued on PORT_1 alone leaves bull3Tread false, so tread 1 goes.
			if(!bull1Tread || !bull3Tread) { _checkDisconnectTreads(CHASSIS_SENDER.PORT_1, CHASSIS_ITEM.BULLDOZER); }
			if(!bull2Tread || !bull4Tread) { _checkDisconnectTreads(CHASSIS_SENDER.PORT_2, CHASSIS_ITEM.BULLDOZER); }
		}
		// Any attach, on the body or a port, clears the vehicle background left from a reward.
		if(pEvent == TOY_EVENT.ATTACHED)
		{
			_worldFreePlay.removeVehicleBG();
		}

		// Code to counteract the vehicle rotating in the vehicle reward animation
		if(_isVehicleRotating)
		{
			// A detach only stops the rotation (the flag is cleared below); an attach also brings
			// the vehicle back into place.
			if(pEvent != TOY_EVENT.DETACHED)
			{
				_isVehicleRotating = false;
				_world.getTweener().tween(_worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"x", _worldFreePlay.VEHICLE_IN_X}, {"y", _worldFreePlay.VEHICLE_Y}, {"z", _worldFreePlay.VEHICLE_Z} }, true, EASE.QUAD, 0f, "pos" );	
				_world.getTweener().tween(_worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"rotationY", 90} }, true, EASE.QUAD, 0f, "rot" );
			}
		}
		// Cleared for detaches too, so any chassis event stops the spin; only a non-detach also
		// tweens the vehicle home.
		_isVehicleRotating = false;
				
		// An attach away from the chassis recess is stored for replay and the workbench is moved;
		// queueing keeps later steps from running until the replay.
		if(_worldFreePlay.currentLocation != WorldFreePlay.WORKBENCH_LOCATION.CHASSIS_RECESS && pEvent == TOY_EVENT.ATTACHED )
		{
			_worldFreePlay.cachedEvent.set( pSender, pItem, pEvent );
			_worldFreePlay.setShouldUseCachedEvent( true );
			
			_worldFreePlay.moveToLocation( WorldFreePlay.WORKBENCH_LOCATION.CHASSIS_RECESS );
			_setScriptQueueEvents();
		}
		else if( pSender == CHASSIS_SENDER.CHASSIS )
		{
			// Checks the build in this order: complete bulldozer, complete truck, complete car,
			// then any full mix; the first match wins. Each match queues events, turns the vehicle
			// to rotationY 100, plays a sound, then starts ScreenBurst, which _onFXAnimComplete
			// picks up. If nothing matches, nothing happens.
			if( pEvent == TOY_EVENT.DETACHED )
			{
				if( _allBulldozer() )
				{
					_setScriptQueueEvents();
					
					// Kept for _onFXAnimComplete, which compares it with each complete model to
					// choose the scene; it becomes visible as the burst starts.
					_vehicleFBX = _worldFreePlay.completeBulldozer;
					_world.getTweener().tween(_worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"rotationY", 100} } ).onComplete(() =>
					{
						SoltaRa.instance.sound.playClip( "Sound/sfx/SFX_APP_05" ).onComplete(() => 
						                                                  {
							_worldFreePlay.spineFX.visible = true;
							_worldFreePlay.spineFX.scale = 0.4f;
							_worldFreePlay.spineFX.setAnimation( 0, "ScreenBurst", 1f, false, true );
							
							_vehicleFBX.visible = true;
						});
					});
				}
				else if( _allMonsterTruck() )
				{
					_setScriptQueueEvents();
					
					_vehicleFBX = _worldFreePlay.completeTruck;
					_world.getTweener().tween(_worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"rotationY", 100} } ).onComplete(() =>
					{
						SoltaRa.instance.sound.playClip( "Sound/sfx/SFX_APP_05" ).onComplete(() => 
						                                                  {
							_worldFreePlay.spineFX.visible = true;
							_worldFreePlay.spineFX.scale = 0.4f;
							_worldFreePlay.spineFX.setAnimation( 0, "ScreenBurst", 1f, false, true );

							_vehicleFBX.visible = true;
						});
					});
				}
				else if( _allRaceCar() )
				{
					_setScriptQueueEvents();
					
					_vehicleFBX = _worldFreePlay.completeCar;
					_world.getTweener().tween(_worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"rotationY", 100} } ).onComplete(() =>
					{
						SoltaRa.instance.sound.playClip( "Sound/sfx/SFX_APP_05" ).onComplete(() => 
						                                                  {
							_worldFreePlay.spineFX.visible = true;
							_worldFreePlay.spineFX.scale = 0.4f;
							_worldFreePlay.spineFX.setAnimation( 0, "ScreenBurst", 1f, false, true );
							
							_vehicleFBX.visible = true;
						});
					});
				}
				else if( _allPortsFilled() )
				{
					_setScriptQueueEvents();

					// Null marks a mixed build, so _onFXAnimComplete takes the spinning-display
					// branch; a voice clip replaces the usual sound.
					_vehicleFBX = null;
					_world.getTweener().tween(_worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"rotationY", 100} } ).onComplete(() =>
					{
						SoltaRa.instance.sound.playClip( "Sound/vo/VO_138_b" ).onComplete(() => 
						                                                  {
							_worldFreePlay.spineFX.visible = true;
							_worldFreePlay.spineFX.scale = 0.4f;
							_worldFreePlay.spineFX.setAnimation( 0, "ScreenBurst", 1f, false, true );
						});
					});
				}
			}
			else
			{
				// A chassis-body attach that reaches here is already at the recess and just shows
				// the vehicle.
				_worldFreePlay.vehicle.visible = true;
				// Fade in the Chassis
			}
		}
		else
		{
			switch( pEvent )
			{
			case TOY_EVENT.ATTACHED:
				// Port attaches are ignored while the chassis body is not connected.
				if( !ToyManager.instance.isChassisConnected )
				{
					return;
				}
				
				// If the vehicle is already tweening, the turn is skipped and the piece connects
				// at once below.
				if( !_world.getTweener().hasTween( _worldFreePlay.vehicle ) )
				{
					// If the vehicle is off its home x, it is snapped to rotationY 90 and slid
					// home linearly.
					if( Mathf.Abs( _worldFreePlay.vehicle.pos.x - _worldFreePlay.VEHICLE_IN_X ) > Mathf.Epsilon )
					{
						_worldFreePlay.vehicle.rotationY = 90;
						_world.getTweener().tween( _worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"x", _worldFreePlay.VEHICLE_IN_X} }, true, EASE.LINEAR );
					}
					
					// Each port has a facing angle: ports 1 and 3 at -90, 2 and 4 at 90, 5 and 7
					// at 135, 6 and 8 at -20, port 9 at 120. If the vehicle is not already there,
					// it turns over 0.5 s, connects in the tween callback, and returns so the
					// piece is not connected twice. Only ports 1 to 4 check treads.
					switch( pSender )
					{
					case CHASSIS_SENDER.PORT_1:
					case CHASSIS_SENDER.PORT_3:
						if( Mathf.Abs( _worldFreePlay.vehicle.rotationY - -90 ) > Mathf.Epsilon )
						{
							_world.getTweener().tween( _worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"rotationY", -90} }, false, EASE.QUAD ).onComplete( ()=>
							                                                                                                                                                     {
								_worldFreePlay.vehicle.connectPiece( pSender, pItem, false, null, true, false, false );
								_checkConnectTreads( pSender );
							});
							return;
						}
						break;
					case CHASSIS_SENDER.PORT_2:
					case CHASSIS_SENDER.PORT_4:
						if( Mathf.Abs( _worldFreePlay.vehicle.rotationY - 90 ) > Mathf.Epsilon )
						{
							_world.getTweener().tween( _worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"rotationY", 90} }, false, EASE.QUAD ).onComplete( ()=>
							{
								_worldFreePlay.vehicle.connectPiece( pSender, pItem, false, null, true, false, false );
								_checkConnectTreads( pSender );
							});
							return;
						}
						break;
					case CHASSIS_SENDER.PORT_5:
					case CHASSIS_SENDER.PORT_7:
						if( Mathf.Abs( _worldFreePlay.vehicle.rotationY - 135 ) > Mathf.Epsilon )
						{
							_world.getTweener().tween( _worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"rotationY", 135} }, false, EASE.QUAD ).onComplete( ()=>
							{
								_worldFreePlay.vehicle.connectPiece( pSender, pItem, false, null, true, false, false );
							});
							return;
						}
						break;
					case CHASSIS_SENDER.PORT_6:
					case CHASSIS_SENDER.PORT_8:
						if( Mathf.Abs( _worldFreePlay.vehicle.rotationY - -20 ) > Mathf.Epsilon )
						{
							_world.getTweener().tween( _worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"rotationY", -20} }, false, EASE.QUAD ).onComplete( ()=>
							{
								_worldFreePlay.vehicle.connectPiece( pSender, pItem, false, null, true, false, false );
							});
							return;
						}
						break;
					case CHASSIS_SENDER.PORT_9:
                        
                        // Port 9 updates body positions for the item before any turn.
                        _worldFreePlay.vehicle.updatePositionsOnBody(pItem);

						if( Mathf.Abs( _worldFreePlay.vehicle.rotationY - 120 ) > Mathf.Epsilon )
						{
							_world.getTweener().tween( _worldFreePlay.vehicle, 0.5f, new Dictionary<string, float>(){ {"rotationY", 120} }, false, EASE.QUAD ).onComplete( ()=>
							{
								_worldFreePlay.vehicle.connectPiece( pSender, pItem, false, null, true, false, false );
							});
							return;
						}
						break;
					}
				}
				// Reached when no turn was needed, the vehicle was already tweening, or the sender
				// has no case above.
				_worldFreePlay.vehicle.connectPiece( pSender, pItem, false, null, true, false, false );
				_checkConnectTreads( pSender );
				break;
				
			case TOY_EVENT.DETACHED:
				// Detach needs no turn; the piece goes at once, and its tread too if it was a
				// bulldozer.
				_worldFreePlay.vehicle.removePiece( pSender );	
				_checkDisconnectTreads( pSender, pItem );
				break;
			}
		}
	}

	/// <summary>
	/// Handles one tool-tray step. Every tool step first clears the vehicle background.
	/// </summary>
	protected override void _handleScriptStepToolTray( TOY_ITEM pItem, TOY_EVENT pEvent, float pValue )
	{
		_worldFreePlay.removeVehicleBG();

		// Same caching pattern as the chassis recess; clearing the flag also stops update from
		// spinning a reward vehicle.
		if(_worldFreePlay.currentLocation != WorldFreePlay.WORKBENCH_LOCATION.TOOL_TRAY && pEvent == TOY_EVENT.ATTACHED)
		{
			_worldFreePlay.cachedEvent.set( pItem, pEvent );
			_worldFreePlay.setShouldUseCachedEvent( true );

			// Turn off vehicle rotation
			_isVehicleRotating =  false;
			
			_worldFreePlay.moveToLocation( WorldFreePlay.WORKBENCH_LOCATION.TOOL_TRAY );
			_setScriptQueueEvents();
		}
		else
		{
			switch( pEvent )
			{
				case TOY_EVENT.ATTACHED:
				{
					// Each known tool queues its own script and completes this one; any other item
					// does nothing.
					switch( pItem )
					{
						case TOY_ITEM.DRILL:
							_fireBranchScript<ScriptFreePlayDrill>(); 
							break;
						case TOY_ITEM.HAMMER:
							_fireBranchScript<ScriptFreePlayHammer>(); 
							break;
						case TOY_ITEM.LEVEL:
							_fireBranchScript<ScriptFreePlayLevel>(); 
							break;
						case TOY_ITEM.MEASURING_TAPE:
							_fireBranchScript<ScriptFreePlayTape>(); 
							break;
						case TOY_ITEM.PLIERS:
							_fireBranchScript<ScriptFreePlayPliers>(); 
							break;
						case TOY_ITEM.SCREWDRIVER_FLAT:
							_fireBranchScript<ScriptFreePlayFlat>(); 
							break;
						case TOY_ITEM.SCREWDRIVER_PHILLIPS:
							_fireBranchScript<ScriptFreePlayPhilips>(); 
							break;
						case TOY_ITEM.WRENCH_CRESCENT:
							_fireBranchScript<ScriptFreePlayCrescent>(); 
							break;
						case TOY_ITEM.WRENCH_SOCKET:
							_fireBranchScript<ScriptFreePlaySocket>(); 
							break;
					}
					
					break;
				}
				
				case TOY_EVENT.DETACHED:
					_worldFreePlay.popOutToolFromTray( pItem );
					break;
			}
		}
	}
		
	/// <summary>
	/// Attaches a tread only when ToyManager reports a bulldozer on both ports of the pair: side 1
	/// for ports 1 and 3, side -1 for ports 2 and 4. For example, a bulldozer attached to PORT_3
	/// while PORT_1 already holds one calls attachTread(1, body).
	/// </summary>
	private void _checkConnectTreads( CHASSIS_SENDER pSender )
	{
		switch( pSender )
		{
			case CHASSIS_SENDER.PORT_1:
			case CHASSIS_SENDER.PORT_3:
				if( ToyManager.instance.isChassisItemConnected( CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_1 ) && ToyManager.instance.isChassisItemConnected( CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_3 ) )
				{
					_worldFreePlay.vehicle.attachTread( 1, _worldFreePlay.vehicle.getCurrentBody() );
				}
				break;
			case CHASSIS_SENDER.PORT_2:
			case CHASSIS_SENDER.PORT_4:
				if( ToyManager.instance.isChassisItemConnected( CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_2 ) && ToyManager.instance.isChassisItemConnected( CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_4 ) )
				{
					_worldFreePlay.vehicle.attachTread( -1, _worldFreePlay.vehicle.getCurrentBody() );
				}
				break;
			default:
				// No Tread
				break;
		}
	}

	/// <summary>
	/// Unlike attaching, losing a bulldozer from either port of a pair removes that side's tread;
	/// other items are ignored.
	/// </summary>
	private void _checkDisconnectTreads( CHASSIS_SENDER pSender, CHASSIS_ITEM pType )
	{
		if( pType != CHASSIS_ITEM.BULLDOZER )
		{
			return;
		}
		
		switch( pSender )
		{
		case CHASSIS_SENDER.PORT_1:
		case CHASSIS_SENDER.PORT_3:
			_worldFreePlay.vehicle.removeTread( 1 );
			break;
		case CHASSIS_SENDER.PORT_2:
		case CHASSIS_SENDER.PORT_4:
			_worldFreePlay.vehicle.removeTread( -1 );
			break;
		default:
			// No Tread
			break;
		}
	}

	/// <summary>
	/// True only for bulldozer pieces on ports 1 to 4 and 6 to 9 with no bulldozer, car or truck
	/// piece on port 5.
	/// </summary>
	private bool _allBulldozer()
	{
		if( _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_1, CHASSIS_ITEM.BULLDOZER ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_2, CHASSIS_ITEM.BULLDOZER ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_3, CHASSIS_ITEM.BULLDOZER ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_4, CHASSIS_ITEM.BULLDOZER ) &&
		    !_worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_5, CHASSIS_ITEM.BULLDOZER ) &&
		    !_worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_5, CHASSIS_ITEM.CAR ) &&
		    !_worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_5, CHASSIS_ITEM.TRUCK ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_6, CHASSIS_ITEM.BULLDOZER ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_7, CHASSIS_ITEM.BULLDOZER ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_8, CHASSIS_ITEM.BULLDOZER ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_9, CHASSIS_ITEM.BULLDOZER ) )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Car pieces on every port, except that port 6 may hold a car or a truck.
	/// </summary>
	private bool _allRaceCar()
	{
		if( _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_1, CHASSIS_ITEM.CAR ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_2, CHASSIS_ITEM.CAR ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_3, CHASSIS_ITEM.CAR ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_4, CHASSIS_ITEM.CAR ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_5, CHASSIS_ITEM.CAR ) &&
		    ( _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_6, CHASSIS_ITEM.CAR ) ||
		     _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_6, CHASSIS_ITEM.TRUCK ) ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_7, CHASSIS_ITEM.CAR ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_8, CHASSIS_ITEM.CAR ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_9, CHASSIS_ITEM.CAR ) ) 
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Truck pieces on every port, except that port 6 may hold a car or a truck.
	/// </summary>
	private bool _allMonsterTruck()
	{
		if( _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_1, CHASSIS_ITEM.TRUCK ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_2, CHASSIS_ITEM.TRUCK ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_3, CHASSIS_ITEM.TRUCK ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_4, CHASSIS_ITEM.TRUCK ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_5, CHASSIS_ITEM.TRUCK ) &&
		    ( _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_6, CHASSIS_ITEM.CAR ) ||
		     _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_6, CHASSIS_ITEM.TRUCK ) ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_7, CHASSIS_ITEM.TRUCK ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_8, CHASSIS_ITEM.TRUCK ) &&
		    _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_9, CHASSIS_ITEM.TRUCK ) )
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Any piece type counts here, judged by port visibility. Port 5 may be empty only if port 7
	/// holds a bulldozer, matching the empty port 5 that _allBulldozer requires.
	/// </summary>
	private bool _allPortsFilled()
	{
		if( _worldFreePlay.vehicle.isPortVisible( CHASSIS_SENDER.PORT_1 ) &&
		    _worldFreePlay.vehicle.isPortVisible( CHASSIS_SENDER.PORT_2 ) &&
		    _worldFreePlay.vehicle.isPortVisible( CHASSIS_SENDER.PORT_3 ) &&
		    _worldFreePlay.vehicle.isPortVisible( CHASSIS_SENDER.PORT_4 ) &&
		    ( _worldFreePlay.vehicle.isPortVisible( CHASSIS_SENDER.PORT_5 ) || _worldFreePlay.vehicle.isPieceConnected( CHASSIS_SENDER.PORT_7, CHASSIS_ITEM.BULLDOZER ) ) &&
		    _worldFreePlay.vehicle.isPortVisible( CHASSIS_SENDER.PORT_6 ) &&
		    _worldFreePlay.vehicle.isPortVisible( CHASSIS_SENDER.PORT_7 ) &&
		    _worldFreePlay.vehicle.isPortVisible( CHASSIS_SENDER.PORT_8 ) &&
		    _worldFreePlay.vehicle.isPortVisible( CHASSIS_SENDER.PORT_9 ) )
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Only the end of ScreenBurst is handled; it hands the reward over to a complete model or to
	/// the spinning mixed build.
	/// </summary>
	private void _onFXAnimComplete( Spine.TrackEntry t )
	{
		switch( t.animation.name )
		{
		case "ScreenBurst":
			if( _vehicleFBX != null)
			{
				// The built vehicle is hidden so the complete model stands in for it.
				_worldFreePlay.vehicle.visible = false;
				
				if( _vehicleFBX == _worldFreePlay.completeBulldozer )
				{
					// The bulldozer is placed at (15, -1, -460) and rotated (96, 4, 124). The
					// shadow plane drops to y -100 under the bulldozer background, and
					// _finishBulldozerAnim runs after 2 s.
					_vehicleFBX.pos.to( _VEHICLE_ROT_FREQ, -1f, -460f );
					_vehicleFBX.rotationX = 96f;
					_vehicleFBX.rotationY = 4f;
					_vehicleFBX.rotationZ = 124f;
					_vehicleFBX.animate( "Idle Motion Boulder" );
					_vehicleFBX.setAnimationSpeed( 0f );
					_worldFreePlay.bulldozerBG.visible = true;
					
					Vector3 bgPos 	= new Vector3(  _worldFreePlay.shadowPlane.transform.position.x,
					                              -100f,
					                              _worldFreePlay.shadowPlane.transform.position.z );
					_worldFreePlay.shadowPlane.transform.position = bgPos;
					
					
					_worldFreePlay.bulldozerBG.setAnimation( 0, "dozer_reward2", 0.8f, true, true );
					_worldFreePlay.spineFX.visible = false;
					_vehicleFBX.setAnimationSpeed( 1f );
					_world.getTweener().timer( 2f, 0f ).onComplete( _finishBulldozerAnim );
				}
				else
				{
					// Only the truck gets an explicit pose; the car keeps its own. Both share the
					// race-track scene, a shadow at y -130, and _finishVehicleAnim after 2 s.
					if( _vehicleFBX == _worldFreePlay.completeTruck )
					{
						_vehicleFBX.pos.to( 93f, 105f, -600f );
						_vehicleFBX.rotationX = 96f;
						_vehicleFBX.rotationY = 4f;
						_vehicleFBX.rotationZ = 124f;
					}
					_worldFreePlay.raceTrackBG.visible = true;

					Vector3 bgPosCar 	= new Vector3(  _worldFreePlay.shadowPlane.transform.position.x,
					                              -130f,
					                              _worldFreePlay.shadowPlane.transform.position.z );
					_worldFreePlay.shadowPlane.transform.position = bgPosCar;

					_worldFreePlay.raceTrackBG.setAnimation( 0, "crowd", 1f, true, true );
					_vehicleFBX.idleBase();
					_worldFreePlay.spineFX.visible = false;
					_world.getTweener().timer( 2f, 0f ).onComplete( _finishVehicleAnim );
				}
			}
			else
			{
				// Mixed build: shows the custom background, poses the vehicle, starts the spin,
				// and resumes event handling after 1 s in _finishMixedVehicleAnim.
				_worldFreePlay.customVehicleBG.visible = true;
				_worldFreePlay.runFreeplayRewardAnimation();
				
				_positionVehicleForRewardDisplay();
				// Fancy rotation while the bg plays
				_isVehicleRotating = true;
				
				_worldFreePlay.spineFX.visible = false;
				_world.getTweener().timer( 1f, 0f ).onComplete( _finishMixedVehicleAnim );
			}
			break;
		}
	}

	// Code to bring the completed vehicle back to a workable location
	private void _positionVehicleForRewardDisplay()
	{
		// Base pose, then the height follows the tallest wheel type: car 130, bulldozer 70, truck
		// 60; any other type keeps 60. The rotation resets to (0, 130, 0) as the spin's starting
		// angle.
		_worldFreePlay.vehicle.pos.to( 0f, 60f, -215f );

		switch( _worldFreePlay.vehicle.getTallestWheelType() )
		{
		case CHASSIS_ITEM.CAR:
			_worldFreePlay.vehicle.pos.y = 130;
			break;
		case CHASSIS_ITEM.BULLDOZER:
			_worldFreePlay.vehicle.pos.y = 70;
			break;
		case CHASSIS_ITEM.TRUCK:
			_worldFreePlay.vehicle.pos.y = 60;
			break;
		}


		_worldFreePlay.vehicle.rotationX = 0f;
		_worldFreePlay.vehicle.rotationY = 130f;
		_worldFreePlay.vehicle.rotationZ = 0f;
	}

	/// <summary>
	/// The truck plays two clips in turn and leaves once the second starts; the car plays one clip
	/// and leaves at once. Event handling resumes in _onVehicleLeaveAnimComplete, not here.
	/// </summary>
	private void _finishVehicleAnim()
	{
		if(_vehicleFBX != null)
		{
			if(_vehicleFBX == _worldFreePlay.completeTruck)
			{
				SoltaRa.instance.sound.playClip( "Sound/sfx/SFX_APP_06" ).onComplete(() => { SoltaRa.instance.sound.playClip( "Sound/sfx/SFX_APP_07" ); _vehicleFBX.leaveBase(); });
			}
			else
			{
				SoltaRa.instance.sound.playClip( "Sound/sfx/SFX_APP_50" );
				_vehicleFBX.leaveBase();
			}
		}
	}
	
	/// <summary>
	/// Handling resumes while the mixed build keeps spinning; the next chassis event stops the
	/// spin.
	/// </summary>
	private void _finishMixedVehicleAnim()
	{
		SoltaRa.instance.sound.playClip( "Sound/sfx/SFX_APP_04" );

		_setScriptHandleEvents();
	}

	/// <summary>
	/// Starts the bulldozer's leave animation at half speed; as with the other complete models,
	/// handling resumes on the leave event.
	/// </summary>
	private void _finishBulldozerAnim()
	{
		SoltaRa.instance.sound.playClip( "Sound/sfx/SFX_APP_09" );
		
		_vehicleFBX.animate( "Lift Leave Boulder" );
		_vehicleFBX.setAnimationSpeed( 0.5f );
	}

	/// <summary>
	/// Rotation uses the current velocity, then the velocity decays at rate 2.5 per second: toward
	/// 0 while swiping, otherwise toward the base rate. For example, at 55 without swiping and dt
	/// 0.1, it becomes 55 - (55 - 15) * 0.25 = 45.
	/// </summary>
	public override void update( float dt )
	{
		base.update( dt );
		
		if( _isVehicleRotating )
		{
			_worldFreePlay.vehicle.rotationY += dt*_vehicleRotVel;

			if( _swiping )
			{
				_vehicleRotVel -= _vehicleRotVel * 2.5f * dt;
			} else
			{
				_vehicleRotVel -= ( _vehicleRotVel - _VEHICLE_ROT_FREQ ) * 2.5f * dt;
			}
		}
	}

	/// <summary>
	/// Mouse only. Each move while pressed adds the horizontal pixel change straight to the
	/// velocity; a move from x 100 to 130 adds 30. Input is tracked even when not spinning, but
	/// only affects the vehicle while _isVehicleRotating is set.
	/// </summary>
	protected virtual void _onEventInput( INPUT_TYPE input, INPUT_PHASE phase, WMPointer pointer )
	{
		if( input == INPUT_TYPE.MOUSE )
		{
			switch( phase )
			{
			case INPUT_PHASE.DOWN:
				_prevPointerPosX = pointer.currentPos.x;
				_swiping = true;
				break;
				
			case INPUT_PHASE.UP:
				_swiping = false;
				break;
				
			case INPUT_PHASE.MOVE:
			{
				// Horizontal Rotation
				if( _swiping )
				{
					_vehicleRotVel += pointer.currentPos.x - _prevPointerPosX;
					_prevPointerPosX = pointer.currentPos.x;
				}
			}
				break;				
			}
		}
	}
	
	/// <summary>
	/// Resumes event handling once a complete vehicle's leave animation ends.
	/// </summary>
	private void _onVehicleLeaveAnimComplete( WMEvent pEvent )
	{
		_setScriptHandleEvents();
	}
}
