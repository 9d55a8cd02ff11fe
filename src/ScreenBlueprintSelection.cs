using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Custom interface for the Blueprint Selection screen.
/// </summary>
public class ScreenBlueprintSelection : ScreenBase {
   
	private MenuButton _racecarBtn;
	private MenuButton _bulldozerBtn;
	private MenuButton _monsterTruckBtn;
    /// <summary>
    /// Last button given an idle animation, kept so the next idle picks a different one.
    /// </summary>
    private MenuButton _lastButtonIdled;
    private int _buttonAnimIntroIndex;
    private int _vehicleVOIndex;
    private int _idleAnimCounter;

    private float _buttonIntroTimer;
    private float _vehicleVOTimer;
    private float _idleTimer;

    private const float _VEHICLE_VO_FIRST_DELAY_TIME = 0.25f;
    private const float _VEHICLE_VO_DELAY_TIME = 0.7f;
    private const float _BUTTON_INTRO_DELAY = 0.3f;
    private const float _BUTTON_IDLE_TIME = 5f;

    private bool _closing;
    private bool _isIntroVOPlaying;
	

	/// <summary>
	/// Creates and initializes an instance of ScreenBlueprintSelection.
	/// </summary>
	/// <param name="pId">The id that will correspond to the newly created object's SCREEN id</param>
	/// <param name="pParent">Designated transform parent</param>
	/// <param name="pCamera">Camera that renders this screen</param>
    public ScreenBlueprintSelection( SCREEN pId, Transform pParent, Camera pCamera ) : base( pId, pParent, pCamera ) 
    {
        _buttonIntroTimer = 0f;
        _buttonAnimIntroIndex = 0;
        _vehicleVOIndex = 0;
        _vehicleVOTimer = 0f;
        _idleTimer = 0f;
        _idleAnimCounter = 0;

        // Starts true so the VO branch of update can run once _vehicleVOTimer is set.
        _isIntroVOPlaying = true;
    }

	/// <summary>
	/// Creates the background and the vehicle buttons.
	/// </summary>
	protected override void _buildScreen()
	{
		_elementManager.addElement<Element>( new Element( new ElementProp() {
			sprite = Manifest.Sprite.lt_bg_lightblue,
            z = 5f
		} ) );

		_racecarBtn = _elementManager.addElement<MenuButton>( new MenuButton( _tween, _camera, "racecar", -135f, -70f, 0f, 0f, 0f, 0f, 1.1f ) );
		_racecarBtn.dispatcher.addEventListener( EVENT.CLICK, _onRacecarClicked );
		// Buttons stay hidden and disabled until the staggered intro reveals them after the
		// transition closes.
		_racecarBtn.disable();
		_racecarBtn.visible = false;

		_bulldozerBtn = _elementManager.addElement<MenuButton>( new MenuButton( _tween, _camera, "bulldozer", 135f, -70f, 0f, 0f, 0f, 0f, 1.1f ) );
		_bulldozerBtn.dispatcher.addEventListener( EVENT.CLICK, _onBulldozerClicked );
		_bulldozerBtn.disable();
		_bulldozerBtn.visible = false;

		_monsterTruckBtn = _elementManager.addElement<MenuButton>( new MenuButton( _tween, _camera, "monstertruck", 0f, 140f, 0f, 0f, 0f, 0f, 1.1f ) );
		_monsterTruckBtn.dispatcher.addEventListener( EVENT.CLICK, _onMonsterTruckClicked );
		_monsterTruckBtn.disable();
		_monsterTruckBtn.visible = false;
    }

    public override void dispose()
    {
        base.dispose();

		_racecarBtn = null;
		_bulldozerBtn = null;
		_monsterTruckBtn = null;
        _lastButtonIdled = null;
    }

    /// <summary>
    /// Add screen specific event listeners. We want to listen for the transition closing.
    /// </summary>
    protected override void _addEventListeners()
    {
        base._addEventListeners();

        SoltaRa.instance.dispatcher.addEventListener( EVENT.TRANSITION_CLOSED, _onTransitionClosed );
    }

    /// <summary>
    /// Removes listeners added to the dispatch objects.
    /// </summary>
    protected override void _removeEventListeners()
    {
        SoltaRa.instance.dispatcher.removeEventListener( EVENT.TRANSITION_CLOSED, _onTransitionClosed );

        base._removeEventListeners();
    }

    /// <summary>
    /// Once the TranstionScreen closes, start the animation timer.
    /// </summary>
    /// <param name="pEvent">P event.</param>
    private void _onTransitionClosed( WMEvent pEvent ) {
        // Arming this timer starts the button intro in update; while it stays 0 nothing animates.
        _buttonIntroTimer = _BUTTON_INTRO_DELAY;
    }

    /// <summary>
    /// Disable the buttons and finish closing.
    /// </summary>
    protected override void _closeScreen() {
		// No out-animation here; the buttons are disabled and closing finishes at once.
		_racecarBtn.disable();
		_bulldozerBtn.disable();
		_monsterTruckBtn.disable();

        _onCloseComplete();
    }

    /// <summary>
    /// Update for when this screen is the active window.
    /// </summary>
    /// <param name="dt">Dt.</param>
    public override void update( float dt ) {
        base.update( dt );

        // Reveals one button per 0.3 s: racecar, then bulldozer, then monster truck.
        if ( _buttonIntroTimer > 0f ) {
			MenuButton btn;
			int introAnimationIndex = 0;
            bool animateAll = true;
            _buttonIntroTimer -= dt;
            if ( _buttonIntroTimer <= 0f ) {

                // When _buttonAnimIntroIndex is 2, the last button is shown, all three are
                // enabled, and the timer isn't rearmed, which ends the intro.
                switch ( _buttonAnimIntroIndex )
                {
					default:
						btn = _racecarBtn;
                        introAnimationIndex = 0;
						_buttonIntroTimer = _BUTTON_INTRO_DELAY;
						break;

					case 1:
						btn = _bulldozerBtn;
                        introAnimationIndex = 1;
						_buttonIntroTimer = _BUTTON_INTRO_DELAY;
						break;

					case 2:
						btn = _monsterTruckBtn;
                        introAnimationIndex = 1;
						_racecarBtn.enable();
						_bulldozerBtn.enable();
						_monsterTruckBtn.enable();
                        _startMenuVO();
						break;
                }
                
                btn.visible = true;
                btn.doIntroAnimation( introAnimationIndex, animateAll );

                ++_buttonAnimIntroIndex;
            }
			// btn is only read inside the expiry branch, where the switch always assigns it.
			btn = null;
        }

        // Each step highlights one vehicle and plays its VO, and the clip's completion queues the
        // next step.
        if ( _vehicleVOTimer > 0f && _isIntroVOPlaying && !_closing ) {
            _vehicleVOTimer -= dt;
            if ( _vehicleVOTimer <= 0f ) {
                switch(_vehicleVOIndex)
                {
                    case 1:
						// The highlighted button moves to z -0.2 so it draws in front, and the one
						// before goes back to -0.1.
						_racecarBtn.z = -0.2f;
						_racecarBtn.setAnimation( 0, "highlight_on", 1f, false, true );
						_racecarBtn.addAnimation( 0, "highlight_off", false, 0f );
						_racecarBtn.setAnimation( 1, "idle_wiggle", 1f, false, true );
						SoltaRa.instance.sound.playClip( "Sound/vo/VO_103" ).onComplete(_queueVehicleVO);
						break;
						
					case 2:
						_racecarBtn.z = -0.1f;
						_bulldozerBtn.z = -0.2f;
						_bulldozerBtn.setAnimation( 0, "highlight_on", 1f, false, true );
						_bulldozerBtn.addAnimation( 0, "highlight_off", false, 0f );
						_bulldozerBtn.setAnimation( 1, "idle_wiggle", 1f, false, true );
						SoltaRa.instance.sound.playClip( "Sound/vo/VO_104" ).onComplete(_queueVehicleVO);
						break;
						
					case 3:
						_bulldozerBtn.z = -0.1f;
						_monsterTruckBtn.z = -0.2f;
						_monsterTruckBtn.setAnimation( 0, "highlight_on", 1f, false, true );
						_monsterTruckBtn.addAnimation( 0, "highlight_off", false, 0f );
						_monsterTruckBtn.setAnimation( 1, "idle_wiggle", 1f, false, true );
						SoltaRa.instance.sound.playClip( "Sound/vo/VO_105" ).onComplete(_queueVehicleVO);
						break;
				}
			}
		}
        else if ( _idleTimer > 0f && !_closing ) {
            _idleTimer -= dt;
            if ( _idleTimer <= 0f ) {
                _triggerIdleAnimation();
            }
        }
    }

    /// <summary>
    /// Play the rest of the VO.
    /// </summary>
    private void _startMenuVO() {
        if ( _closing ) return;

        _isIntroVOPlaying = true;
        _vehicleVOIndex = 0;
        // The intro clip comes first, and its completion starts the per-vehicle steps at index 1.
        SoltaRa.instance.sound.playClip( "Sound/vo/VO_102" ).onComplete(_queueVehicleVO);
    }

    /// <summary>
    /// Iteration of the vehicle VO sequence.
    /// </summary>
    private void _queueVehicleVO() {
        // Indices 1-3 each get a step: 0.25 s before the first and 0.7 s before the rest. After
        // index 3, idle mode starts with a 5 s timer.
        if(_vehicleVOIndex <= 2) {
            _vehicleVOIndex++;
            _vehicleVOTimer = _vehicleVOIndex == 1 ? _VEHICLE_VO_FIRST_DELAY_TIME : _VEHICLE_VO_DELAY_TIME;
        }
        else {
            _isIntroVOPlaying = false;
            _idleTimer = _BUTTON_IDLE_TIME;
        }
    }

    /// <summary>
    /// Trigger the idle animation on a random object.
    /// </summary>
    private void _triggerIdleAnimation() {
        ++_idleAnimCounter;

        switch(_idleAnimCounter) {
            // After three idle animations the fourth tick replays the whole menu VO rather than
            // another idle.
            case 4:
                _idleAnimCounter = 0;
                _startMenuVO();
                break;

            default:
                List<MenuButton> arr = new List<MenuButton>();
                arr.Add(_racecarBtn);
                arr.Add(_bulldozerBtn);
                arr.Add(_monsterTruckBtn);

                // Removing the last idled button (no effect when it is null) stops the same button
                // idling twice in a row.
                arr.Remove(_lastButtonIdled);
                // getRandomInt is called with Count-1 as its upper bound, so the index is read as
                // inclusive.
                _lastButtonIdled = arr[ SoltaRa.instance.random.getRandomInt( 0, arr.Count - 1 ) ];

                // Picks spin or wiggle at random, then queues a return to "idle".
                string secondaryAnimation = SoltaRa.instance.random.getRandomInt( 0, 1 ) == 0 ? "idle_spin": "idle_wiggle";
                _lastButtonIdled.clearTrack( 0 );
                _lastButtonIdled.setAnimation( 0, secondaryAnimation, 1f, false, true );

                secondaryAnimation = "idle";
                _lastButtonIdled.addAnimation( 0, secondaryAnimation, false, 0f );

                arr.Clear();
                arr = null;

                _idleTimer = _BUTTON_IDLE_TIME;
                break;
        }
    }

	/// <summary>
	/// Fires when a mode is selected
    /// sets the current game mode and closes this window.
	/// </summary>
	/// <param name="pEvent">Native WMEvent - ignore.</param>
	protected void _onRacecarClicked( WMEvent pEvent ) {
        // Stops any intro or vehicle VO so the chosen vehicle's line plays alone.
        SoltaRa.instance.sound.stopAllClips();
		SoltaRa.instance.sound.playClip( "Sound/vo/VO_103" );
        _startModeSelect(_racecarBtn, () => {
            SoltaRa.instance.setString( CLOUD.STRING_BLUEPRINT_MODE, "racecar" );
            ConstantsEvent.dispatchFlowEvent( FLOW.BLUEPRINT_SELECTION_CLOSE );
        });
	}

	/// <summary>
	/// Fires when a mode is selected
    /// sets the current game mode and closes this window.
	/// </summary>
	/// <param name="pEvent">Native WMEvent - ignore.</param>
	protected void _onBulldozerClicked( WMEvent pEvent ) {
        SoltaRa.instance.sound.stopAllClips();
		SoltaRa.instance.sound.playClip( "Sound/vo/VO_104" );
        _startModeSelect(_bulldozerBtn, () => {
            SoltaRa.instance.setString( CLOUD.STRING_BLUEPRINT_MODE, "bulldozer" );
            ConstantsEvent.dispatchFlowEvent( FLOW.BLUEPRINT_SELECTION_CLOSE );
        });
	}

	/// <summary>
	/// Fires when a mode is selected
    /// sets the current game mode and closes this window.
	/// </summary>
	/// <param name="pEvent">Native WMEvent - ignore.</param>
	protected void _onMonsterTruckClicked( WMEvent pEvent ) {
        SoltaRa.instance.sound.stopAllClips();
		SoltaRa.instance.sound.playClip( "Sound/vo/VO_105" );
        _startModeSelect(_monsterTruckBtn, () => {
            SoltaRa.instance.setString( CLOUD.STRING_BLUEPRINT_MODE, "monstertruck" );
            ConstantsEvent.dispatchFlowEvent( FLOW.BLUEPRINT_SELECTION_CLOSE );
        });
	}

    /// <summary>
    /// Clean up Timers and bring the selected button to the front of the heap.
    /// </summary>
    /// <param name="pSelectedBtn">Icon that was clicked.</param>
    /// <param name="pCallback">Call back after the buttons have finished the animation.</param>
    protected void _startModeSelect(MenuButton pSelectedBtn, System.Action pCallback) {
        // _closing makes only the first pick count, and it also halts the VO and idle timers in
        // update.
        if ( _closing ) return;
        _closing = true;

        pSelectedBtn.pos.z = -0.2f;

		_racecarBtn.disable();
		_bulldozerBtn.disable();
		_monsterTruckBtn.disable();

        // Short pause before the buttons leave, reusing the 0.25 s VO delay.
        _tween.timer( _VEHICLE_VO_FIRST_DELAY_TIME )
            .onComplete(() => {
                _tweenOutButtons( pSelectedBtn, pCallback );
        });

		SoltaRa.instance.sound.playClip( "Sound/sfx/SFX_APP_01" );
    }

    /// <summary>
    /// Tween the other buttons out and move the selected one to the center.
    /// </summary>
    /// <param name="pSelectedBtn">Icon that was clicked.</param>
    /// <param name="pCallback">Call back after the buttons have finished the animation.</param>
    protected void _tweenOutButtons(MenuButton pSelectedBtn, System.Action pCallback) {
		if ( pSelectedBtn != _racecarBtn ) {
			_racecarBtn.rockOut( TWEEN_DIR.LEFT );
		}

		if ( pSelectedBtn != _bulldozerBtn ) {
			_bulldozerBtn.rockOut( TWEEN_DIR.RIGHT );
		}

		if ( pSelectedBtn != _monsterTruckBtn ) {
			_monsterTruckBtn.rockOut( TWEEN_DIR.RIGHT );
		}

		// The chosen button centres and grows to 1.25 after a 0.4 s delay, and the callback fires
		// 1 s after that.
		_tween.tween( pSelectedBtn, _BUTTON_INTRO_DELAY, new Dictionary<string, float>() {
			{ "x", 0f },
			{ "y", 0f },
			{ "scale", 1.25f }
		}, true, EASE.OUT, 0.4f, "cntrBtn" ).onComplete( () =>
        {
			_tween.timer( 1f ).onComplete( pCallback );
        } );
    }

    protected override bool _clearButtonInput() {
        // Buttons and input react only while the screen is fully open.
        if ( state != SCREEN_STATE.OPEN ) {
            return false;
        }
        return true;
    }

    protected override bool _clearInput() {
        if ( state != SCREEN_STATE.OPEN ) {
            return false;
        }
        return true;
    }
}
