/*
 * Builds and runs the blueprint mode world, where the cloud string for the blueprint mode
 * ("racecar", "bulldozer" or "monstertruck") picks the background sprite, the reward backdrop, the
 * particles, the finished-vehicle model, the intro script and the analytics tag. _initWorld adds
 * the back-layer elements before calling the base setup, then adds the light, the hammer
 * character, the vehicle models and a shadow plane. A random reward type chosen at init is read
 * again in startRewardBackgroundAnimation to pick matching animations and sounds. update counts
 * down a completion timer while _blueprintComplete is set and then requests a return to the main
 * menu; a flow event carrying that same request clears the flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WorldBlueprints : WorldMode {
	/// <summary>
	/// Directional light added in _initWorld and tuned there.
	/// </summary>
	private LightElement _directionalLight;
	public SpineAnimatedElement hammerChar;
	
	private Vehicle3D _vehicle;
	
	public Vehicle3D vehicle { get { return _vehicle; } }

	private VehicleComplete _completeVehicle;
	
	public VehicleComplete completeVehicle { get { return _completeVehicle; } }
	
	protected Element _bg;
	
	protected SpineAnimatedElement _vehicleCompleteBG;
	
	public SpineAnimatedElement vehicleCompleteBG { get { return _vehicleCompleteBG; } }
	
	private ParticleSystemElement _particleSystem;
	
	/// <summary>
	/// Created with GameObject.Instantiate rather than through an element manager, so dispose has
	/// to destroy it itself.
	/// </summary>
	private GameObject _shadowPlane;
	
	private bool _blueprintComplete;
	
	/// <summary>
	/// Random value set in _initWorld; for race cars it picks one of three reward backdrops, and
	/// startRewardBackgroundAnimation switches on it again, so both switches must stay in step.
	/// </summary>
	private int _rewardType;
	
	public int rewardType { get { return _rewardType; } }
	
	/// <summary>
	/// Only counts down while _blueprintComplete is true and the value is above zero.
	/// </summary>
	private float _completeTimer;
	
	private const float _COMPLETE_WAIT_TIME = 5f;
	
	/// <summary>
	/// Hammer character x positions; it is created at the off position and tweened back there when
	/// a voice clip ends.
	/// </summary>
	private const float _HAMMER_ON_POSITION = 300;
	private const float _HAMMER_OFF_POSITION = 700;
	private const float _HAMMER_Y = 200;
	
	public WorldBlueprints() : base() {
		_blueprintComplete = false;
	}
	
	protected override Type _defaultScript { get { return typeof( ScriptBlueprintsMenuStart ); } }
	
	public override void dispose() {
		// The shadow plane sits outside the element managers, so it is destroyed here before base
		// cleanup and before the other references are cleared.
		GameObject.Destroy(_shadowPlane);
		
		base.dispose();
		
		hammerChar = null;
		_vehicle = null;
		_completeVehicle = null;
		_directionalLight = null;
		_bg = null;
		_vehicleCompleteBG = null;
		_particleSystem = null;
	}
	
	protected override void _addEventListeners() {
		base._addEventListeners();
		// Paired with _removeEventListeners so _onFlowEvent stops receiving flow events once the
		// world is torn down.
		SoltaRa.instance.dispatcher.addEventListener(EVENT.FLOW, _onFlowEvent);
	}
	
	protected override void _removeEventListeners() {
		base._removeEventListeners();
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.FLOW, _onFlowEvent);
	}
	
	protected override void _initWorld() {
		SpriteIndex bgSprite = Manifest.Sprite.lt_blue_blueprint;
		
		// The same value drives the backdrop here and the animation choice later.
		_rewardType = SoltaRa.instance.random.getRandomInt(0, 2, string.Empty);
		
		// Unknown mode strings fall through every case, leaving _vehicleCompleteBG and
		// _particleSystem null and the background blue.
		switch (SoltaRa.instance.getString(CLOUD.STRING_BLUEPRINT_MODE)) {
			
			case "racecar":
				bgSprite = Manifest.Sprite.lt_red_blueprint;
				switch (_rewardType) {
				case 0:
					_vehicleCompleteBG = _elementManagerBack.addElement<SpineAnimatedElement>(new SpineAnimatedElement(
					                                                                             new ElementProp() {
						asset = "Prefabs/Environments/RaceCarEndReward1",
						z = 0
					}));
					
					_particleSystem = _elementManagerFront.addElement<ParticleSystemElement>(new ParticleSystemElement(ParticleSystemElement.PARTICLE_TYPE.CONFETTI, 0, 0));
					break;
				case 1:
					_vehicleCompleteBG = _elementManagerBack.addElement<SpineAnimatedElement>(new SpineAnimatedElement(
					                                                                                     new ElementProp() {
						asset = "Prefabs/Environments/RaceCarEndReward2",
						z = 0
					}));
					
					_particleSystem = _elementManagerFront.addElement<ParticleSystemElement>(new ParticleSystemElement(ParticleSystemElement.PARTICLE_TYPE.SNOW, 0, 0));
					break;
				// Any reward type other than 0 or 1 lands here, with no particle system.
				default:
					_vehicleCompleteBG = _elementManagerBack.addElement<SpineAnimatedElement>(new SpineAnimatedElement(
					                                                                                     new ElementProp() {
						asset = "Prefabs/Environments/RaceCarEndReward3",
						z = 0
					}));
					break;
				}
			break;
			
			case "bulldozer":
				bgSprite = Manifest.Sprite.lt_green_blueprint;
				_vehicleCompleteBG = _elementManagerBack.addElement<SpineAnimatedElement>(new SpineAnimatedElement(
				                                                                          new ElementProp() {
					asset = "Prefabs/Environments/DozerRewardBG",
					z = 0f
				}));
			break;
			
			case "monstertruck":
				bgSprite = Manifest.Sprite.lt_blue_blueprint;
				_vehicleCompleteBG = _elementManagerBack.addElement<SpineAnimatedElement>(new SpineAnimatedElement(
				                                                                          new ElementProp() {
					asset = "Prefabs/Environments/RaceCarEndReward1",
					z = 0
				}));
				_particleSystem = _elementManagerFront.addElement<ParticleSystemElement>(new ParticleSystemElement(ParticleSystemElement.PARTICLE_TYPE.CONFETTI, 0, 0));
			break;
		}
		
		// The tinted blueprint background sits at z 5, behind the reward backdrop at z 0.
		_bg = _elementManagerBack.addElement<Element>(new Element(new ElementProp() {
			sprite = bgSprite,
			z = 5f
		}));
		
		bgSprite = null;
		
		// The reward backdrop stays hidden during building; the null check covers mode strings
		// with no backdrop.
		if (_vehicleCompleteBG != null) {
			_vehicleCompleteBG.visible = false;
		}
		
		// Base setup runs only after the back-layer elements exist.
		base._initWorld();
		
		_directionalLight = addElement<LightElement>(new LightElement(LightType.Directional, 0, 0, 0, 42, 13, 0), WORLD_POSITION.BACK);
		_directionalLight.light.intensity = 0.8f;
		_directionalLight.light.color = new Color(1, 0.9f, 0.9f, 1);
		_directionalLight.light.bounceIntensity = 3.0f;
		
		// A negative scaleX mirrors the character horizontally; it starts off screen at the off
		// position with a looping idle animation.
		hammerChar = addElement<SpineAnimatedElement>(new SpineAnimatedElement(new ElementProp() {
			id = "hammer_char",
			asset = "Prefabs/Characters/HammerCharacter",
			x = _HAMMER_OFF_POSITION,
			y = _HAMMER_Y,
			scale = 0.5f,
			scaleX = -0.5f
		}), WORLD_POSITION.FRONT).setAnimation(0, "idle", 1, true, true);
		
		_vehicle = _modelManager.addElement<Vehicle3D>(new Vehicle3D(_tween, "Vehicle", 0f, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f));
		
		_shadowPlane = GameObject.Instantiate(Resources.Load("Prefabs/Models/ShadowPlane", typeof(GameObject))) as GameObject;
		
		// Picks the finished model by the same mode string; _completeVehicle stays null for an
		// unknown mode, and the two lines after this switch then read it.
		switch (SoltaRa.instance.getString(CLOUD.STRING_BLUEPRINT_MODE)) {
			
			case "racecar":
				_completeVehicle = _modelManager.addElement<RaceCarComplete>(new RaceCarComplete(0, 0, 0, 0, 0, 0, 1.8f, 1.8f, 1.8f, 1.8f));
				
				// Lowers the shadow plane under the race car; startRewardBackgroundAnimation sets
				// this same height again.
				_shadowPlane.transform.position = new Vector3(_shadowPlane.transform.position.x, -130f, _shadowPlane.transform.position.z);
				
				queueBlueprintsScript<ScriptBlueprintsIntroRaceCar>();

				ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.ModeEnter.ToString(), new Dictionary<string, string> {
					{ PARAM_NAME.EventType.ToString(), EVENT_TYPE.GameEvent.ToString() },
					{ PARAM_NAME.ModeName.ToString(), MODE_NAME.Blueprints.ToString() },
					{ PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.Racecar.ToString() }
				});
			break;
			
			case "bulldozer":
				_completeVehicle = _modelManager.addElement<BulldozerComplete>(new BulldozerComplete(0, 0, 0, 0, 0, 0, 1400, 1400, 1400, 1400));
				
				_shadowPlane.transform.position = new Vector3(_shadowPlane.transform.position.x, -160f, _shadowPlane.transform.position.z);
				
				queueBlueprintsScript<ScriptBlueprintsIntroBulldozer>();

				ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.ModeEnter.ToString(), new Dictionary<string, string> {
					{ PARAM_NAME.EventType.ToString(), EVENT_TYPE.GameEvent.ToString() },
					{ PARAM_NAME.ModeName.ToString(), MODE_NAME.Blueprints.ToString() },
					{ PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.Bulldozer.ToString() }
				});
			break;
			
			case "monstertruck":
				_completeVehicle = _modelManager.addElement<MonsterTruckComplete>(new MonsterTruckComplete(0, 0, 0, 0, 0, 0, 1, 1, 1, 1));
				
				queueBlueprintsScript<ScriptBlueprintsIntroMonsterTruck>();

				ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.ModeEnter.ToString(), new Dictionary<string, string> {
					{ PARAM_NAME.EventType.ToString(), EVENT_TYPE.GameEvent.ToString() },
					{ PARAM_NAME.ModeName.ToString(), MODE_NAME.Blueprints.ToString() },
					{ PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.MonsterTruck.ToString() }
				});
			break;
		}
		
		// The finished model goes to layer 9 and stays hidden until something else shows it.
		_completeVehicle.layer = 9;
		_completeVehicle.visible = false;
	}
	
	public override void update(float dt) {
		base.update(dt);
		
		// Example: with 0.01 left and dt 0.016 the timer reaches -0.006, the HUD buttons are
		// disabled and the menu return fires once; on later frames the timer is not above zero, so
		// nothing repeats.
		if (_blueprintComplete && _completeTimer > 0) {
			_completeTimer -= dt;
			
			if (_completeTimer <= 0) {
				SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.DISABLE_HUD_BUTTONS));
				
				ConstantsEvent.dispatchFlowEvent(FLOW.RETURN_TO_MAIN_MENU);
			}
		}
	}
	
	/// <summary>
	/// Queues the script, then marks the current _script complete right away, the same pairing
	/// setBlueprintComplete uses for the stickers script.
	/// </summary>
	public void queueBlueprintsScript<T>() where T : Script {
		queueScript<T>();
		_script.setScriptComplete();
	}
	
	public void setBlueprintComplete() {
		// Shared analytics fields; the blueprint type is added below only for a known mode string,
		// so an unknown mode logs the finish event without it.
		var parameters = new Dictionary<string, string> {
			{ PARAM_NAME.EventType.ToString(), EVENT_TYPE.GameEvent.ToString() },
			{ PARAM_NAME.ModeName.ToString(), MODE_NAME.Blueprints.ToString() }
		};
		
		switch (SoltaRa.instance.getString(CLOUD.STRING_BLUEPRINT_MODE)) {
		
			case "racecar":
			parameters.Add(PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.Racecar.ToString());
			break;
			
			case "bulldozer":
			parameters.Add(PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.Bulldozer.ToString());
			break;
			
			case "monstertruck":
			parameters.Add(PARAM_NAME.BlueprintType.ToString(), BLUEPRINT_TYPE.MonsterTruck.ToString());
			break;
		}
		
		ConstantsApp.requestAnalytics().LogEvent(EVENT_NAME.ModeFinish.ToString(), parameters);
		
		parameters.Clear();
		parameters = null;
		
		// After logging the finish, moves on to the stickers script in the same way as
		// queueBlueprintsScript.
		queueScript<ScriptStickers>();
		_script.setScriptComplete();
	}

	private void _onFlowEvent( WMEvent pEvent ) {
		// The flag stays true only while the event id differs from the main-menu return; once it
		// is cleared, the &= keeps it false.
		_blueprintComplete &= pEvent.data.getString("id") != FLOW.RETURN_TO_MAIN_MENU.ToString();
	}
	
	public void startRewardBackgroundAnimation() {
		// Uses _rewardType from _initWorld, so the animation matches the backdrop that was created
		// there.
		switch (SoltaRa.instance.getString(CLOUD.STRING_BLUEPRINT_MODE)) {
				
			case "racecar":
				Vector3 _tempVect = new Vector3(_shadowPlane.transform.position.x, -130f, _shadowPlane.transform.position.z); 
				_shadowPlane.transform.position = _tempVect;
				
				switch (_rewardType) {
				case 0:
					_vehicleCompleteBG.setAnimation(0, "crowd", 1, true, true);
					_particleSystem.startParticleEmission();
					SoltaRa.instance.sound.playClip("Sound/sfx/car_reward1_bgnoise", 0.65f, true, true);
				break;
				case 1:
					_vehicleCompleteBG.setAnimation(0, "bg_animation", 0.5f, true, true);
					SoltaRa.instance.sound.playClip("Sound/sfx/car_reward2_bgnoise", 0.65f, true, true);
					_particleSystem.startParticleEmission();
				break;
				// The backdrop here plays at normal speed with a quieter loop, and no particles
				// start.
				case 2:
					_vehicleCompleteBG.setAnimation(0, "bg_animation", 1, true, true);
					SoltaRa.instance.sound.playClip("Sound/sfx/car_reward3_bgnoise", 0.45f, true, true);
				break;
				}

			break;
			
			case "bulldozer":
				switch (_rewardType) {
				case 0:
					_vehicleCompleteBG.setAnimation(0, "dozer_reward1", 0.8f, true, true);
					break;
				case 1:
				// Reward types 1 and 2 share the second dozer animation.
				case 2:
					_vehicleCompleteBG.setAnimation(0, "dozer_reward2", 0.8f, true, true);
					break;
				}
			break;
			
			case "monstertruck":
				_vehicleCompleteBG.setAnimation(0, "crowd", 1, true, true);
				_particleSystem.startParticleEmission();
				SoltaRa.instance.sound.playClip("Sound/sfx/car_reward1_bgnoise", 0.65f, true, true);
			break;
		}
	}
	
	// START ANIMATION FOR TALKING CHARACTERS
	
	// PLAY
	public void playVoWithCharacter(string pVO) {
		// Stops any clip that is playing so voice lines never overlap; the new clip's completion
		// sends the hammer character away.
		SoltaRa.instance.sound.stopAllClips();
		SoltaRa.instance.sound.playClip(pVO).onComplete(_onVOOver);
	}
	// STOP
	public void stopVoWithCharacter() {
		SoltaRa.instance.sound.stopAllClips();
		// Calls the completion handler directly, since stopping the clips cuts the voice off.
		_onVOOver();
	}
	// ON VO STOP
	private void _onVOOver() {
		// Moves the hammer character back to the off position in half a second with linear easing.
		_tween.tween(hammerChar, 0.5f, new Dictionary<string, float> {{"x", _HAMMER_OFF_POSITION}}, true, EASE.LINEAR);
	}
	// END ANIMATION FOR TALKING CHARACTERS
}
