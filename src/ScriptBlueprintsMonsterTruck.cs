/*
 * Runs the monster truck blueprint build as ten steps: the chassis first, then nine ports. For
 * each step, an intro moves the truck into a pose, suggests the piece and plays a voiceover. A
 * matching finish then connects the piece. Each method works from a step index into _steps, which
 * _initBlueprintSteps fills, and reports completion through _onPlayIntroAnimationDone,
 * _onPlayFinishAnimationDone or _showCheckmark. The four wheel ports are handled together: when a
 * wheel's intro runs for the current step, the other wheels listed in _steps are suggested too,
 * and _shouldPlayWheelsVO limits the shared wheel voiceover on the PORT_2 path. Hints, wrong-piece
 * display, glow placement and the reward sequence after completion are overridden here as well.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScriptBlueprintsMonsterTruck : ScriptBlueprintsBase
{
	/// <summary>
	/// Set to true in the constructor. _endWheelIntroAnimation clears it the first time it plays
	/// VO_113, so any later call skips the voiceover and completes the intro at once.
	/// </summary>
	bool _shouldPlayWheelsVO;

	/// <summary>
	/// Tween targets for the intro poses. The standard values are the home pose, and the shifted
	/// ones move the truck so a particular port faces the camera.
	/// </summary>
	private const float _X_POS_STANDARD = 40;
	private const float _X_POS_SHIFTED_RIGHT = 92;
	private const float _X_POS_SHIFTED_LEFT = 0;
	private const float _Y_POS_STANDARD = 170;
	private const float _Y_POS_SHIFTED_UP = 50;
	private const float _Y_POS_SHIFTED_DOWN = 220;
	private const float _Z_POS_STANDARD = -250;
	private const float _Z_POS_SHIFTED_RIGHT = -210;
	private const float _Z_POS_SHIFTED_LEFT = -265;

	/// <summary>
	/// _ctor
	/// </summary>
	/// <param name="pWorld"></param>
	public ScriptBlueprintsMonsterTruck(WorldBlueprints pWorld) : base(pWorld, CHASSIS_ITEM.TRUCK)
	{
		//	init vehicle
		_shouldPlayWheelsVO = true;
	}

	//
	//	Properties
	//
	protected override float _ROTATION_Y_BLOCK
	{
		// Starting yaw, applied once in _initVehicle before any step is shown.
		get
		{
			return 90;
		}
	}

	protected override float _ROTATION_Y_BACK
	{
		// Yaw that the PORT_6 and PORT_8 intros tween to.
		get
		{
			return 305;
		}
	}

	protected override float _ROTATION_Y_LEFT
	{
		// Yaw for the PORT_7, PORT_5, PORT_2 and PORT_4 intros. _rotateAndConnectWheel also uses
		// it for PORT_2 and PORT_4.
		get
		{
			return 125;
		}
	}

	protected override float _ROTATION_Y_RIGHT
	{
		// Yaw for the PORT_1 and PORT_3 intros and for attaching those two wheels.
		get
		{
			return 230; //	standard rotation
		}
	}

	protected override float _ROTATION_Y_COMPLETE
	{
		// Final yaw that _playCompleteAnimation tweens to when it moves the truck to center stage.
		get
		{
			return 130;
		}
	}

	protected override int _blueprintStepCount
	{
		// Must equal the number of entries _initBlueprintSteps adds, which is ten. Change both
		// together.
		get
		{
			return 10;
		}
	}

	/// <summary>
	/// dispose
	/// </summary>
	public override void dispose()
	{
		base.dispose();
	}

	/// <summary>
	/// _initVehicle
	/// </summary>
	protected override void _initVehicle()
	{
		// The as-cast requires _world to be a WorldBlueprints; with any other world it yields null
		// and the property access throws.
		_blueprintVehicle = (_world as WorldBlueprints).vehicle;
		_blueprintVehicle.x = 5;
		_blueprintVehicle.y = 80;
		_blueprintVehicle.z = _Z_POS_STANDARD;
		_blueprintVehicle.rotationX = 0;
		_blueprintVehicle.rotationY = _ROTATION_Y_BLOCK;
		_blueprintVehicle.rotationZ = 0;
		_blueprintVehicle.scale = 1.15f;
		// Loads every truck piece and then hides them all, so the truck starts invisible. Pieces
		// appear later through suggestPiece and connectPiece.
		_blueprintVehicle.setAll(CHASSIS_ITEM.TRUCK);
		_blueprintVehicle.setAllVisible(false);
	}

	/// <summary>
	/// 	_initBlueprintSteps
	/// </summary>
	protected override void _initBlueprintSteps()
	{
		//	remove old step array data
		_steps.Clear();

		//	create new step array
		_steps.Add(new BlueprintStep(CHASSIS_ITEM.NONE, CHASSIS_SENDER.CHASSIS));	//	0
		// This order is the build order, with the wheel ports (2, 4, 1, 3) last. The wheel intros
		// scan the whole list, so removing a wheel step here also stops that wheel from being
		// suggested alongside the others.
		_steps.Add(new BlueprintStep(CHASSIS_ITEM.TRUCK, CHASSIS_SENDER.PORT_9));	//	1
		_steps.Add(new BlueprintStep(CHASSIS_ITEM.TRUCK, CHASSIS_SENDER.PORT_7));	//	2
		_steps.Add(new BlueprintStep(CHASSIS_ITEM.TRUCK, CHASSIS_SENDER.PORT_6));	//	3
		_steps.Add(new BlueprintStep(CHASSIS_ITEM.TRUCK, CHASSIS_SENDER.PORT_5));	//	4
		_steps.Add(new BlueprintStep(CHASSIS_ITEM.TRUCK, CHASSIS_SENDER.PORT_8));	//	5
		_steps.Add(new BlueprintStep(CHASSIS_ITEM.TRUCK, CHASSIS_SENDER.PORT_2));	//	6
		_steps.Add(new BlueprintStep(CHASSIS_ITEM.TRUCK, CHASSIS_SENDER.PORT_4));	//	7
		_steps.Add(new BlueprintStep(CHASSIS_ITEM.TRUCK, CHASSIS_SENDER.PORT_1));	//	8
		_steps.Add(new BlueprintStep(CHASSIS_ITEM.TRUCK, CHASSIS_SENDER.PORT_3));	//	9
	}

	/// <summary>
	/// 	_playIntroAnimation
	/// </summary>
	protected override void _playIntroAnimation(int pStep)
	{
		// All ten ports in _steps have a case. Every path ends with _onPlayIntroAnimationDone,
		// either after a voiceover or directly through _endWheelIntroAnimation.
		switch (_steps[pStep].port)
		{
			// The chassis step does not move the truck; it plays its voiceover against the pose
			// set in _initVehicle.
			case CHASSIS_SENDER.CHASSIS:
				//---	play first VO---
				SoltaRa.instance.sound.playClip("Sound/vo/VO_109",1f,true,false,false,1f).onComplete(_onPlayIntroAnimationDone);
				break;

			// PORT_9 does not tween either, so its piece is suggested while VO_112 starts.
			case CHASSIS_SENDER.PORT_9:
				//---	play VO and animate arrow---
				SoltaRa.instance.sound.playClip("Sound/vo/VO_112",1f,true,false,false,1f).onComplete(_onPlayIntroAnimationDone);

				//	make intro correction
				_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_9, _scriptItemType);
				break;

			// From here on, the suggestion and voiceover wait for the 0.3 second pose tween to
			// finish, so the piece appears only after the truck has turned.
			case CHASSIS_SENDER.PORT_7:
				//	change vehicle position
				_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
					{"rotationY", _ROTATION_Y_LEFT},
					{"x", _X_POS_STANDARD},
					{"y", _Y_POS_STANDARD},
					{"z", _Z_POS_STANDARD},
				}).onComplete( () =>
					{
						//---	1 time voiceover	---
						SoltaRa.instance.sound.playClip("Sound/vo/VO_116",1f,true,false,false,1f).onComplete(_onPlayIntroAnimationDone);

						//	make intro correction
						_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_7, _scriptItemType);
					}
				);
				break;

			case CHASSIS_SENDER.PORT_6:
				//	change vehicle position
				_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
					{"rotationY", _ROTATION_Y_BACK},
					{"x", _X_POS_SHIFTED_RIGHT},
					{"y", _Y_POS_STANDARD},
					{"z", _Z_POS_SHIFTED_RIGHT},
				}).onComplete(() =>
					{
						//---	1 time voiceover	---
						SoltaRa.instance.sound.playClip("Sound/vo/VO_119",1f,true,false,false,1f).onComplete(_onPlayIntroAnimationDone);

						//	make intro correction
						_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_6, _scriptItemType);
					}
				);
				break;

			case CHASSIS_SENDER.PORT_5:
				//	change vehicle position
				_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
					{"rotationY", _ROTATION_Y_LEFT},
					{"x", _X_POS_SHIFTED_RIGHT},
					{"y", _Y_POS_STANDARD},
					{"z", _Z_POS_SHIFTED_RIGHT},
				}).onComplete( () =>
					{
						//---	1 time voiceover	---
						SoltaRa.instance.sound.playClip("Sound/vo/VO_121",1f,true,false,false,1f).onComplete(_onPlayIntroAnimationDone);

						//	make intro correction
						_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_5, _scriptItemType);
					}
				);
				break;

			case CHASSIS_SENDER.PORT_8:
				//	change vehicle position
				_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
					{"rotationY", _ROTATION_Y_BACK},
					{"x", _X_POS_STANDARD},
					{"y", _Y_POS_SHIFTED_DOWN},
					{"z", _Z_POS_SHIFTED_RIGHT},
				}).onComplete( () =>
					{
						//---	1 time voiceover	---
						SoltaRa.instance.sound.playClip("Sound/vo/VO_124",1f,true,false,false,1f).onComplete(_onPlayIntroAnimationDone);

						//	make intro correction
						_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_8, _scriptItemType);
					}
				);
				break;

			// In every wheel case, the lambda compares this case's port with the current step's
			// port. When they match, the intro is running for the active step, and the other
			// wheels are suggested together with it.
			case CHASSIS_SENDER.PORT_2:
				//	change vehicle position
				_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
					{"rotationY", _ROTATION_Y_LEFT},
					{"x", 85},
					{"y", _Y_POS_SHIFTED_UP},
					{"z", -200},
				}).onComplete( () =>
					{
						//	if the first thing they do is show the front wheel the NPC VO will get played after we do wheels intro
						if(_steps[_currentStep].port == CHASSIS_SENDER.PORT_2)
						{
							// The scan covers every step, not just later ones. Any wheel port
							// found anywhere in _steps is suggested; with the list as built, that
							// means PORT_1, PORT_3 and PORT_4.
							for(int i = 0; i < _steps.Count;++i)
							{
								//	apply the other wheel corrections
								if(_steps[i].port == CHASSIS_SENDER.PORT_1)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType);

								if(_steps[i].port == CHASSIS_SENDER.PORT_3)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType);

								if(_steps[i].port == CHASSIS_SENDER.PORT_4)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType);
							}

							// Plays VO_113 only if the wheel voiceover has not yet played, then
							// signals that the intro is done. Because it clears the flag, a later
							// PORT_2 intro that reaches this path signals done without any
							// voiceover.
							_endWheelIntroAnimation();
							_shouldPlayWheelsVO = false;

							//	make intro correction
							_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);
						}
						else
						{
							//	make intro correction
							_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);

							//---	play VO and animate arrow---
							SoltaRa.instance.sound.playClip("Sound/vo/VO_113",1f,true,false,false,1f).onComplete(_onPlayIntroAnimationDone);
						}
					}
				);
				break;

			// Unlike PORT_2, the other wheel cases never read _shouldPlayWheelsVO. They always
			// play VO_113 and pass 0f as playClip's second argument, where the other calls pass
			// 1f.
			case CHASSIS_SENDER.PORT_4:
				//	change vehicle position
				_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
					{"rotationY", _ROTATION_Y_LEFT},
					{"x", -80},
					{"y", _Y_POS_SHIFTED_UP},
					{"z", -230},
				}).onComplete( () =>
					{
						//	if the first thing they do is show the front wheel the NPC VO will get played after we do wheels intro
						if(_steps[_currentStep].port == CHASSIS_SENDER.PORT_4)
						{
							// Suggests PORT_1, PORT_2 and PORT_3 if they appear in _steps. PORT_4
							// itself is suggested after the if in either case.
							for(int i = 0; i < _steps.Count;++i)
							{
								//	apply the other wheel corrections
								if(_steps[i].port == CHASSIS_SENDER.PORT_1)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType);

								if(_steps[i].port == CHASSIS_SENDER.PORT_2)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);

								if(_steps[i].port == CHASSIS_SENDER.PORT_3)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType);
							}
						}

						//	make intro correction
						_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType);

						//---	play VO and animate arrow---
						SoltaRa.instance.sound.playClip("Sound/vo/VO_113",0f,true,false,false,1f).onComplete(_onPlayIntroAnimationDone);
					}
				);
				break;

			// Right-side wheel pose: right yaw, lifted up, with the shifted-right depth.
			case CHASSIS_SENDER.PORT_1:
				//	change vehicle position
				_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
					{"rotationY", _ROTATION_Y_RIGHT},
					{"x", _X_POS_STANDARD},
					{"y", _Y_POS_SHIFTED_UP},
					{"z", _Z_POS_SHIFTED_RIGHT},
				}).onComplete( () =>
					{
						//	if the first thing they do is show the front wheel the NPC VO will get played after we do wheels intro
						if(_steps[_currentStep].port == CHASSIS_SENDER.PORT_1)
						{
							// The same scan as the other wheel cases, with PORT_1 as the one left
							// out.
							for(int i = 0; i < _steps.Count;++i)
							{
								//	apply the other wheel corrections
								if(_steps[i].port == CHASSIS_SENDER.PORT_2)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);

								if(_steps[i].port == CHASSIS_SENDER.PORT_3)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType);

								if(_steps[i].port == CHASSIS_SENDER.PORT_4)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType);
							}
						}

						//	make intro correction
						_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType);

						//---	play VO and animate arrow---
						SoltaRa.instance.sound.playClip("Sound/vo/VO_113",0f,true,false,false,1f).onComplete(_onPlayIntroAnimationDone);
					}
				);
				break;

			// Same yaw as PORT_1, but at standard depth instead of shifted-right depth.
			case CHASSIS_SENDER.PORT_3:
				//	change vehicle position
				_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
					{"rotationY", _ROTATION_Y_RIGHT},
					{"x", _X_POS_STANDARD},
					{"y", _Y_POS_SHIFTED_UP},
					{"z", _Z_POS_STANDARD},
				}).onComplete( () =>
					{
						//	if the first thing they do is show the front wheel the NPC VO will get played after we do wheels intro
						if(_steps[_currentStep].port == CHASSIS_SENDER.PORT_3)
						{
							// The same scan as the other wheel cases, with PORT_3 as the one left
							// out.
							for(int i = 0; i < _steps.Count;++i)
							{
								//	apply the other wheel corrections
								if(_steps[i].port == CHASSIS_SENDER.PORT_1)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType);

								if(_steps[i].port == CHASSIS_SENDER.PORT_2)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);

								if(_steps[i].port == CHASSIS_SENDER.PORT_4)
									_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType);
							}
						}

						//	make intro correction
						_blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType);

						//---	play VO and animate arrow---
						SoltaRa.instance.sound.playClip("Sound/vo/VO_113",0f,true,false,false,1f).onComplete(_onPlayIntroAnimationDone);
					}
				);
				break;
		}
	}

	/// <summary>
	/// 	_playFinishAnimation
	/// </summary>
	protected override void _playFinishAnimation(int pStep)
	{
		Debug.Log("[ScriptBlueprintsRaceCar](_playFinishAnimation)" + _steps[pStep].port);

		// Each case connects or settles the step's piece. Control then reaches _showCheckmark,
		// except a wheel step whose _checkWheelStep returns false, which returns early.
		switch (_steps[pStep].port)
		{
			case CHASSIS_SENDER.CHASSIS:
				// Tilts the workbench up and levels rotationZ back to 0 over 0.3 seconds.
				_workbench.setAnimation(0, "blueprints_tilt_up", 1f, false, true);

				//	reset its rotation
				_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
					{"rotationZ", 0},
				},true,EASE.QUAD,0f);
				break;

			case CHASSIS_SENDER.PORT_9:
				// Connects with true as the last argument, unlike the other body ports in this
				// method. This is the only case that calls _onPlayFinishAnimationDone, after a
				// two-second tween that grows scale from the 1.15 set in _initVehicle to 1.5.
				_blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_9, _scriptItemType, true, null, true);

				_workbench.setAnimation(0, "blueprints_fadeout", 1f, false, true);

				_world.getTweener().tween(_blueprintVehicle, 2, new Dictionary<string, float> {
					{"scale", 1.5f},
					{"x", _X_POS_STANDARD},
					{"y", 140},
					{"rotationY", _ROTATION_Y_LEFT},
				},true,EASE.OUT,0.5f).onComplete(_onPlayFinishAnimationDone);
				break;

			case CHASSIS_SENDER.PORT_7:
				// PORT_5 through PORT_8 pass false as the last argument here, while
				// _hintFinishAnimation passes true for the same ports.
				_blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_7, _scriptItemType, true, null, false);
				break;

			case CHASSIS_SENDER.PORT_6:
				_blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_6, _scriptItemType, true, null, false);
				break;

			case CHASSIS_SENDER.PORT_5:
				_blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_5, _scriptItemType, true, null, false);
				break;

			case CHASSIS_SENDER.PORT_8:
				_blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_8, _scriptItemType, true, null, false);
				break;

			case CHASSIS_SENDER.PORT_1:
			case CHASSIS_SENDER.PORT_2:
			case CHASSIS_SENDER.PORT_3:
			case CHASSIS_SENDER.PORT_4:
				//------------------------------------------------------------
				//	We do all wheel rotations & attaching in a way where we
				//	honor the player's input but also try to keep them from
				//	seeing the other wheel pieces that neighbor their input
				//	until we reveal them via VO.  So here there's a check that
				//	will see if all wheels are attached and run them quasi-
				//	randomly until we get all finished.
				if(_checkWheelStep() == false)
					return;
			break;
		}

		// Reached by the chassis, by every body port, and by a wheel step once _checkWheelStep
		// returns true.
		_showCheckmark();
	}

	/// <summary>
	/// 	_hintFinishAnimation
	/// </summary>
	protected override void _hintFinishAnimation(int pStep, bool pSetHintTimer = true)
	{
		// The hint counterpart of _playFinishAnimation. It connects the step's piece with the hint
		// flag set, turns the truck first for wheels, and calls neither _showCheckmark nor a done
		// callback.
		switch (_steps[pStep].port)
		{

			case CHASSIS_SENDER.CHASSIS:
				// A quicker 0.15 second lift to y 135 that also levels the roll.
				_world.getTweener().tween(_blueprintVehicle, 0.15f, new Dictionary<string, float> {
					{"y", 135},
					{"rotationZ", 0},
				},true,EASE.QUAD,0f);
				break;

			case CHASSIS_SENDER.PORT_9:
				_blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_9, _scriptItemType, true, null, true);
				break;

			case CHASSIS_SENDER.PORT_7:
				_blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_7, _scriptItemType, true, null, true);
				break;

			case CHASSIS_SENDER.PORT_6:
				_blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_6, _scriptItemType, true, null, true);
				break;

			case CHASSIS_SENDER.PORT_5:
				_blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_5, _scriptItemType, true, null, true);
				break;

			case CHASSIS_SENDER.PORT_8:
				_blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_8, _scriptItemType, true, null, true);
				break;

			case CHASSIS_SENDER.PORT_1:
			case CHASSIS_SENDER.PORT_2:
			case CHASSIS_SENDER.PORT_3:
			case CHASSIS_SENDER.PORT_4:
				// A wheel can only attach once the truck faces its side, so the call goes through
				// _rotateAndConnectWheel with pIsHint true.
				_rotateAndConnectWheel(_steps[pStep].port, true);
				break;
		}

		// Callers that pass false leave _showHintTimer unchanged; all others set it to 3.
		if(pSetHintTimer)
			_showHintTimer = 3;
	}

	/// <summary>
	/// The only method that plays VO_113 depending on the flag. The first call plays it and
	/// completes the intro when it ends; later calls complete the intro immediately.
	/// </summary>
	private void _endWheelIntroAnimation()
	{
			//---	play VO	---
		if(_shouldPlayWheelsVO == true)
		{
			_shouldPlayWheelsVO = false;
			SoltaRa.instance.sound.playClip("Sound/vo/VO_113",1f,true,false,false,1f).onComplete(_onPlayIntroAnimationDone);
		}
		else
			_onPlayIntroAnimationDone();
	}

	/// <summary>
	/// 	_rotateAndConnectWheel
	/// </summary>
	protected override void _rotateAndConnectWheel(CHASSIS_SENDER pSender, bool pIsHint = false)
	{
		// PORT_2 and PORT_4 need the left yaw, while PORT_1 and PORT_3 need the right yaw. If the
		// current yaw already matches within Mathf.Epsilon, the wheel attaches at once; otherwise
		// it attaches after a 0.3 second tween tagged wheel_in. For example, after PORT_1 the yaw
		// is 230, so PORT_3 attaches directly but PORT_4 first tweens to 125. Ports that are not
		// wheels do nothing.
		switch (pSender)
		{
			case CHASSIS_SENDER.PORT_1:
				if (Math.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_RIGHT) > Mathf.Epsilon)
				{
					_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
						{"rotationY", _ROTATION_Y_RIGHT}
					},true,EASE.IN,0f,"wheel_in").onComplete(()=>
						{
							_attachWheel(CHASSIS_SENDER.PORT_1,pIsHint);
						}
					);
				}
				else
				{
					_attachWheel(CHASSIS_SENDER.PORT_1,pIsHint);
				}
				break;

			case CHASSIS_SENDER.PORT_2:
				if (Math.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_LEFT) > Mathf.Epsilon)
				{
					_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
						{"rotationY", _ROTATION_Y_LEFT}
					},true,EASE.IN,0f,"wheel_in").onComplete(()=>
						{
							_attachWheel(CHASSIS_SENDER.PORT_2,pIsHint);
						}
					);
				}
				else
				{
					_attachWheel(CHASSIS_SENDER.PORT_2,pIsHint);
				}
				break;

			case CHASSIS_SENDER.PORT_3:
				if (Math.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_RIGHT) > Mathf.Epsilon)
				{
					_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
						{"rotationY", _ROTATION_Y_RIGHT}
					},true,EASE.IN,0f,"wheel_in").onComplete(()=>
						{
							_attachWheel(CHASSIS_SENDER.PORT_3,pIsHint);
						}
					);
				}
				else
				{
					_attachWheel(CHASSIS_SENDER.PORT_3,pIsHint);
				}
				break;

			case CHASSIS_SENDER.PORT_4:
				if (Math.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_LEFT) > Mathf.Epsilon)
				{
					_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
						{"rotationY", _ROTATION_Y_LEFT}
					},true,EASE.IN,0f,"wheel_in").onComplete(()=>
						{
							_attachWheel(CHASSIS_SENDER.PORT_4,pIsHint);
						}
					);
				}
				else
				{
					_attachWheel(CHASSIS_SENDER.PORT_4,pIsHint);
				}
				break;
		}
	}

	protected override void _attachWheel(CHASSIS_SENDER pPort,bool pIsHint)
	{
		// A hint connects the bolt with the wheel, as _hintFinishAnimation does for the other parts.
		_blueprintVehicle.connectPiece(pPort, _scriptItemType, true, null, pIsHint);
	}

	//	We have custom handling for the wheels
	//	to fake more than one wheel being in the wrong place
	protected override void _onHintFinishAnimationDone()
	{
		base._onHintFinishAnimationDone();

		// After the base handling, the hint intro replays with the step's bolt hidden once
		// _noInputCount is greater than the threshold: 2 on the chassis step, 1 on any other. For
		// example, a count of 2 replays the hint on a wheel step but not on the chassis step.
		int wheelStart = 1;
		if(_steps[_currentStep].port == CHASSIS_SENDER.CHASSIS)
			wheelStart = 2;

		if(_noInputCount > wheelStart)
		{
			_blueprintVehicle.setBoltInvisible(_steps[_currentStep].port);
			_hintIntroAnimation(_currentStep);
		}
	}

	/// <summary>
	/// 	_highlightPart
	/// </summary>
	protected override void _highlightPart()
	{
		//	choose where to put glow
		switch (_steps[_currentStep].port)
		{

			// Each port has its own glow offset and scale, set before base._highlightPart runs.
			// The switch has no default, so a port not listed keeps whatever placement the glow
			// had last.
			case CHASSIS_SENDER.CHASSIS:
				_glow.pos.to(0, -18, -1.5f);
				_glow.scale = 0.75f;
				break;

			case CHASSIS_SENDER.PORT_1:
				_glow.pos.to(44, 135, -1.5f);
				_glow.scale = 0.9f;
				break;

			case CHASSIS_SENDER.PORT_2:
				_glow.pos.to(60, 120, -1.5f);
				_glow.scale = 0.9f;
				break;

			case CHASSIS_SENDER.PORT_3:
				_glow.pos.to(-235, 105, -1.5f);
				_glow.scale = 0.65f;
				break;

			case CHASSIS_SENDER.PORT_4:
				_glow.pos.to(190, 100, -1.5f);
				_glow.scale = 0.7f;
				break;

			case CHASSIS_SENDER.PORT_5:
				_glow.pos.to(-235, 115, -1.5f);
				_glow.scale = 0.7f;
				break;

			case CHASSIS_SENDER.PORT_6:
				_glow.pos.to(-190, 165, -1.5f);
				_glow.scale = 0.5f;
				break;

			case CHASSIS_SENDER.PORT_7:
				_glow.pos.to(-140, -79, -1.5f);
				_glow.scale = 0.5f;
				break;

			case CHASSIS_SENDER.PORT_8:
				_glow.pos.to(-125, -20, -1.5f);
				_glow.scale = 0.7f;
				break;

			case CHASSIS_SENDER.PORT_9:
				_glow.pos.to(0, -100, -1.5f);
				_glow.scale = 1.0f;
				break;
		}

		//	animate it its place
		base._highlightPart();
	}

	/// <summary>
	/// 	_playCompleteAnimation
	/// </summary>
	protected override void _playCompleteAnimation()
	{
		//---	snap in the sides & play SFX - - -
		_blueprintVehicle.attachSidePieces(CHASSIS_ITEM.TRUCK);
		// The chain runs in this order: side pieces and the sound effect, the center-stage tween,
		// the reward spine, then VO_127, SFX_APP_21 and a random reward voiceover, each waiting
		// for the previous clip. Only after the last clip does the screen burst start and the
		// complete vehicle become visible.
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_18",1f,true,false,false,1f);

		//---	move to centerstage - - -
		_world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> {
			{"x", _X_POS_STANDARD},
			{"y", 133},
			{"z", -105},
			{"rotationY", _ROTATION_Y_COMPLETE},
		},true,EASE.IN,0.8f).onComplete(delegate()
			{
				_spineFXBack.visible = true;
				_spineFXBack.scale = 0.4f;
				// reward_start is set to play once, and reward is queued after it on the same
				// track with looping on.
				_spineFXBack.setAnimation (0, "reward_start",1,false);
				_spineFXBack.addAnimation(0, "reward",true,0);

				SoltaRa.instance.sound.playClip("Sound/vo/VO_127",1f,true,false,false,1f).onComplete(delegate()
					{
						SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_21",1f,true,false,false,1f).onComplete(delegate()
							{
								//---	play completion animation VO - - -
								SoltaRa.instance.sound.playClip(SoltaRa.instance.getRandomRewardVO(),1f,true,false,false,1f).onComplete(delegate()
									{
										//---	start screen burst animation - - -
										_spineFXFront.visible = true;
										_spineFXFront.scale = 0.4f;
										_spineFXFront.setAnimation (0, "ScreenBurst",1,false);

										//---	make full vehicle visible - - -
										_worldBlueprints.completeVehicle.visible = true;
									}
								);
							}
						);
					}
				);
			}
		);
	}

	/// <summary>
	/// 	onScreenBurstComplete
	/// </summary>
	public override void onScreenBurstComplete()
	{
		//---	reset blueprint vehicle & configure/set up reward vehicle---
		_blueprintVehicle.setAllVisible(false);

		// Hides the blueprint pieces and poses the complete vehicle for the reward scene before
		// the background animation and the vehicle's entrance begin.
		_worldBlueprints.completeVehicle.pos.to(110, 115, -605);
		_worldBlueprints.completeVehicle.rotationX = 81;
		_worldBlueprints.completeVehicle.rotationY = 185;
		_worldBlueprints.completeVehicle.rotationZ = -55;
		_worldBlueprints.vehicleCompleteBG.visible = true;

		//---	intitialize and start reward background animation	---
		_worldBlueprints.startRewardBackgroundAnimation();

		//---	disable spine graphics---
		_spineFXBack.visible = false;
		_spineFXFront.visible = false;

		//---	make reward vehicle animate in---
		_worldBlueprints.completeVehicle.setAnimationSpeed(1.5f);
		// Enter and leave both receive rewardType, and _getEndingVO maps that same value to the
		// voiceover.
		_worldBlueprints.completeVehicle.enter(_worldBlueprints.rewardType);

		//---	play VO and take player into reward - - -
		SoltaRa.instance.sound.playClip(_getEndingVO(_worldBlueprints.rewardType),1f,true,false,false,1f).onComplete(delegate()
			{
				// Ending voiceover, then SFX_APP_28 and SFX_APP_54; the vehicle leaves before
				// SFX_APP_07, and a timer of 2 then calls setBlueprintComplete.
				SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_28",1f,true,false,false,1f).onComplete(delegate()
					{
						SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_54",1f,true,false,false,1f).onComplete(delegate()
							{
								_worldBlueprints.completeVehicle.leave(_worldBlueprints.rewardType);
								SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_07",1f,true,false,false,1f).onComplete(delegate()
									{
										_world.getTweener().timer(2,0).onComplete(_worldBlueprints.setBlueprintComplete);
									}
								);
							}
						);
					}
				);
			}
		);
	}

	private string _getEndingVO(int pType)
	{
		// Types 0 and 1 have their own clips. Type 2 and any other value, including negatives,
		// reach the shared default and case 2 return.
		switch(pType)
		{
			case 0:
				return "Sound/vo/VO_135";

			case 1:
				return "Sound/vo/VO_136";

			default:
			case 2:
				return "Sound/vo/VO_137";
		}
	}

	protected override string _getPartNameVO()
	{
		// Returns the same clip that each port's intro plays, except that the chassis uses the _b
		// variant. All four wheels share VO_113, and a port not listed falls back to VO_109.
		switch(_steps[_currentStep].port)
		{
			case CHASSIS_SENDER.CHASSIS: return "Sound/vo/VO_109_b";

			case CHASSIS_SENDER.PORT_1:
			case CHASSIS_SENDER.PORT_2:
			case CHASSIS_SENDER.PORT_3:
			case CHASSIS_SENDER.PORT_4: return "Sound/vo/VO_113";

			case CHASSIS_SENDER.PORT_5: return "Sound/vo/VO_121";
			case CHASSIS_SENDER.PORT_6: return "Sound/vo/VO_119";
			case CHASSIS_SENDER.PORT_7: return "Sound/vo/VO_116";
			case CHASSIS_SENDER.PORT_8: return "Sound/vo/VO_124";
			case CHASSIS_SENDER.PORT_9: return "Sound/vo/VO_112";

			default: return "Sound/vo/VO_109";
		}
	}

	protected override void _showWrongPiece(CHASSIS_SENDER pPort, CHASSIS_ITEM pType = CHASSIS_ITEM.NONE)
	{
		//	rotate to a position where we can most neatly attach the piece
		switch (pPort)
		{
			// Turns the truck to the side that holds the port: right for PORT_1 and PORT_3, left
			// for PORT_2, PORT_4, PORT_5 and PORT_7, back for PORT_6 and PORT_8, ortho for PORT_9.
			// The chassis and NONE leave the rotation unchanged.
			case CHASSIS_SENDER.PORT_1:
			case CHASSIS_SENDER.PORT_3:
				_rotateVehicle(VEHICLE_ROTATION.RIGHT);
				break;

			case CHASSIS_SENDER.PORT_2:
			case CHASSIS_SENDER.PORT_4:
			case CHASSIS_SENDER.PORT_5:
			case CHASSIS_SENDER.PORT_7:
				_rotateVehicle(VEHICLE_ROTATION.LEFT);
				break;

			case CHASSIS_SENDER.PORT_6:
			case CHASSIS_SENDER.PORT_8:
				_rotateVehicle(VEHICLE_ROTATION.BACK);
				break;

			case CHASSIS_SENDER.PORT_9:
				_rotateVehicle(VEHICLE_ROTATION.ORTHO);
				break;
		}

		//	then add the piece after a brief pause
		_world.getTweener().timer(0.4f,0).onComplete( ()=>
			{
				// The 0.4 timer lets _rotateVehicle's turn begin before the wrong piece appears.
				// pType is NONE unless the caller passes a type.
				_blueprintVehicle.suggestPiece(pPort, pType,true);
			}
		);
	}
}
