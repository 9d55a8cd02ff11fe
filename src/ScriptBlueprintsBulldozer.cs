/*
 * Drives the bulldozer's step-by-step build on the blueprint workbench by overriding the base
 * blueprint script's hooks for intros, finishes, hints, highlights and the reward sequence. The
 * constructor creates a hidden frog character, and `_initVehicle` and `_initBlueprintSteps` set
 * the starting pose and the nine-entry step list whose ports every switch below keys on. For each
 * step, the intro tweens the vehicle to a viewing pose, plays voice-over and suggests the piece.
 * The finish connects the piece and shows a checkmark. The four wheel ports share
 * rotate-then-attach logic and tread attachment. After the screen burst, the frog's animations
 * decide when the blueprint is marked complete.
 */
using UnityEngine;
using System.Collections.Generic;

/******************************************************
 * Blueprints script for the bulldozer
 ******************************************************/

/// <summary>
/// Blueprints script for the bulldozer
/// </summary>
public class ScriptBlueprintsBulldozer : ScriptBlueprintsBase
{

    /// <summary>
    /// Frog character created in the constructor; it stays hidden until the reward sequence in
    /// `onScreenBurstComplete`, and its animation callbacks end the blueprint.
    /// </summary>
    private SpineAnimatedElement _froggy;
    /// <summary>
    /// Shared x for the right-side wheel poses (PORT_1 and PORT_3) and the PORT_1 glow position.
    /// </summary>
    private const float _X_POS_STANDARD = 40f;
    /// <summary>
    /// Shared y for all four wheel intro poses.
    /// </summary>
    private const float _Y_WHEEL = 95f;
    /// <summary>
    /// Starting z of the vehicle set in `_initVehicle`.
    /// </summary>
    private const float _Z_POS_STANDARD = -250f;
    /// <summary>
    /// z used only by the PORT_1 intro pose; PORT_3 faces the same way but uses -130.
    /// </summary>
    private const float _Z_POS_SHIFTED_RIGHT = -210f;
    /// <summary>
    /// Starts true so the wheel voice-over in `_endWheelIntroAnimation` plays the first time only;
    /// it is set false afterwards and never set true again.
    /// </summary>
    private bool _shouldPlayWheelsVO;


    // PUBLIC AND PROTECTED FUNCTIONS -------------------------------------
    /// <summary>
    /// Constructor.
    /// </summary>
    public ScriptBlueprintsBulldozer(WorldBlueprints pWorld) : base(pWorld, CHASSIS_ITEM.BULLDOZER)
    {
        // Must be set before any wheel step runs; nothing else resets it for the life of this
        // script.
        _shouldPlayWheelsVO = true;

        // The frog is added to the world's back layer, and the cast assumes `addElement` returns
        // the element it was given.
        _froggy = _world.addElement(new SpineAnimatedElement(new ElementProp { asset = "Prefabs/Characters/Frog", z = -1f }), World.WORLD_POSITION.BACK) as SpineAnimatedElement;
        // Kept hidden and rendered up front so the reward sequence only has to toggle visibility
        // and set animations.
        _froggy.visible = false;
        _froggy.render();
        // These two handlers are the only path to `setBlueprintComplete` in this script, so they
        // must stay subscribed until `dispose`.
        _froggy.animationComplete += _onFrogAnimComplete;
        _froggy.animationEvent += _onFrogAnimEvent;
    }

    /// <summary>
    /// Y rotations used by the intro poses, wheel attachment, wrong-piece turns and the complete
    /// animation; RIGHT (230) faces PORT_1/PORT_3 and LEFT (130) faces PORT_2/PORT_4.
    /// </summary>
    protected override float _ROTATION_Y_BLOCK { get { return 90f; } }
    protected override float _ROTATION_Y_BACK { get { return -43f; } }
    protected override float _ROTATION_Y_LEFT { get { return 130f; } }
    protected override float _ROTATION_Y_RIGHT { get { return 230f; } }
    protected override float _ROTATION_Y_COMPLETE { get { return 130f; } }

    /// <summary>
    /// Matches the nine entries added in `_initBlueprintSteps`; both must change together.
    /// </summary>
    protected override int _blueprintStepCount { get { return 9; } }


    public override void dispose()
    {
        // Handlers are removed before the base disposes and before the field is nulled, because
        // after that `_froggy` can no longer be reached to unsubscribe.
        _froggy.animationComplete -= _onFrogAnimComplete;
        _froggy.animationEvent -= _onFrogAnimEvent;

        base.dispose();
        _froggy = null;
    }

    // PROTECTED FUNCTIONS -------------------------------------
    protected override void _initVehicle()
    {
        // Reuses the workbench's shared vehicle, so every pose set here replaces whatever an
        // earlier blueprint left behind.
        _blueprintVehicle = (_world as WorldBlueprints).vehicle;
        _blueprintVehicle.x = 5f;
        _blueprintVehicle.y = 150f;
        _blueprintVehicle.z = _Z_POS_STANDARD;
        _blueprintVehicle.rotationX = 0f;
        _blueprintVehicle.rotationY = _ROTATION_Y_BLOCK;
        _blueprintVehicle.rotationZ = 0f;
        _blueprintVehicle.scale = 1.15f;
        // All bulldozer parts are loaded and then hidden, so that each `connectPiece` later
        // reveals one part rather than building it.
        _blueprintVehicle.setAll(CHASSIS_ITEM.BULLDOZER);
        _blueprintVehicle.setAllVisible(false);
    }

    protected override void _initBlueprintSteps()
    {
        // Cleared first so that calling this again rebuilds the list instead of appending a second
        // set of nine steps.
        _steps.Clear();
        // Step 0 is the chassis itself and carries CHASSIS_ITEM.NONE; every later step carries the
        // bulldozer item.
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.NONE, CHASSIS_SENDER.CHASSIS));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_9));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_7));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_6));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_8));
        // Wheels start at index 5 with PORT_2. That first wheel step is the one that suggests all
        // four wheels at once (see the PORT_2 intro case).
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_2));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_4));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_1));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.BULLDOZER, CHASSIS_SENDER.PORT_3));
    }

    /// <summary>
    /// Each case ends by chaining `_onPlayIntroAnimationDone`, either straight from a voice clip or
    /// from inside a tween callback, so the step advances only after the pose tween and the
    /// voice-over have finished.
    /// </summary>
    protected override void _playIntroAnimation(int pStep)
    {
        switch (_steps[pStep].port)
        {
            case CHASSIS_SENDER.CHASSIS:
                // The chassis step does no tween or suggestion and only plays its voice-over.
                SoltaRa.instance.sound.playClip("Sound/vo/VO_109", 1f, true).onComplete(_onPlayIntroAnimationDone);
                break;

            case CHASSIS_SENDER.PORT_9:
                SoltaRa.instance.sound.playClip("Sound/vo/VO_111", 1f, true).onComplete(_onPlayIntroAnimationDone);
                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_9, _scriptItemType);
                break;

            case CHASSIS_SENDER.PORT_7:
                // Tweens to the same pose that the PORT_9 finish tween ends on (scale 1.5, x 90, y
                // 190, z -130, rotationY 98). Directly after that step the vehicle barely moves;
                // otherwise the pose is re-established before suggesting.
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                                                                    (){
                                                                        { "scale", 1.5f },
                                                                        { "x", 90f },
                                                                        { "y", 190f },
                                                                        { "z", -130f },
                                                                        { "rotationY", 98f }}, true, EASE.OUT)
                                                                        .onComplete(() =>
                                                                        {
                                                                            SoltaRa.instance.sound.playClip("Sound/vo/VO_115", 1f, true).onComplete(_onPlayIntroAnimationDone);
                                                                            _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_7, _scriptItemType);
                                                                        });
                break;

            case CHASSIS_SENDER.PORT_6:
                // Turns to the back view (rotationY -43) so PORT_6 faces the camera before it is
                // suggested.
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                                                                    (){
                                                                        { "rotationY", _ROTATION_Y_BACK },
                                                                        { "x", 50f },
                                                                        { "y", 155f },
                                                                        { "z", -170f }}, true, EASE.IN)
                                                                        .onComplete(() =>
                                                                        {
                                                                            SoltaRa.instance.sound.playClip("Sound/vo/VO_118", 1f, true).onComplete(_onPlayIntroAnimationDone);
                                                                            _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_6, _scriptItemType);
                                                                        });
                break;

            case CHASSIS_SENDER.PORT_8:
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                                                                    (){
                                                                        { "rotationY", -30f },
                                                                        { "x", 60f },
                                                                        { "y", 215f },
                                                                        { "z", -230f }}, true, EASE.IN)
                                                                        .onComplete(() =>
                                                                        {
                                                                            SoltaRa.instance.sound.playClip("Sound/vo/VO_123", 1f, true).onComplete(_onPlayIntroAnimationDone);
                                                                            _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_8, _scriptItemType);
                                                                        });
                break;

            case CHASSIS_SENDER.PORT_2:
                // Left-side wheel pose: rotationY 130 with y at the shared wheel height of 95.
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                                                                    (){
                                                                        { "rotationY", _ROTATION_Y_LEFT },
                                                                        { "x", 4 },
                                                                        { "y", _Y_WHEEL },
                                                                        { "z", -130f }}, true, EASE.IN)
                                                                        .onComplete(() =>
                                                                        {
                                                                            // `_currentStep` is read when the tween completes,
                                                                            // not when it starts. When this is still the PORT_2
                                                                            // step, every other wheel port present in `_steps`
                                                                            // is also suggested.
                                                                            if (_steps[_currentStep].port == CHASSIS_SENDER.PORT_2)
                                                                            {
                                                                                // Each wheel port occurs once in `_steps`, so each
                                                                                // extra suggestion fires once per pass over the nine
                                                                                // entries.
                                                                                for (int i = 0; i < _steps.Count; i++)
                                                                                {
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_1) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType); }
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_3) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType); }
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_4) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType); }
                                                                                }

                                                                                // As the first wheel step this normally plays VO_113
                                                                                // and then sets the flag false; on a later pass it
                                                                                // skips straight to `_onPlayIntroAnimationDone`.
                                                                                _endWheelIntroAnimation();
                                                                                _shouldPlayWheelsVO = false;
                                                                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);
                                                                            }
                                                                            else
                                                                            {
                                                                                // Reached when the current step changed during the
                                                                                // 0.3 s tween; the part is still suggested and
                                                                                // VO_113 always plays.
                                                                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);
                                                                                SoltaRa.instance.sound.playClip("Sound/vo/VO_113", 1f, true).onComplete(_onPlayIntroAnimationDone);
                                                                            }
                                                                        });
                break;

            case CHASSIS_SENDER.PORT_4:
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                                                                    (){
                                                                        { "rotationY", _ROTATION_Y_LEFT },
                                                                        { "x", 4 },
                                                                        { "y", _Y_WHEEL },
                                                                        { "z", -130f }}, true, EASE.IN)
                                                                        .onComplete(() =>
                                                                        {
                                                                            // Same check as the PORT_2 case, but without the
                                                                            // once-only voice-over: this case always ends by
                                                                            // suggesting its own wheel and playing VO_113.
                                                                            if (_steps[_currentStep].port == CHASSIS_SENDER.PORT_4)
                                                                            {
                                                                                for (int i = 0; i < _steps.Count; i++)
                                                                                {
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_1) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType); }
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_2) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType); }
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_3) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType); }
                                                                                }                                                                                
                                                                            }

                                                                            _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType);
                                                                            SoltaRa.instance.sound.playClip("Sound/vo/VO_113", 0, true).onComplete(_onPlayIntroAnimationDone);
                                                                        });
                break;

            case CHASSIS_SENDER.PORT_1:
                // Right-side wheel pose at x 40, y 95, rotationY 230, with z -210 rather than the
                // -130 used by the other three wheel poses.
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                                                                    (){
                                                                        { "rotationY", _ROTATION_Y_RIGHT },
                                                                        { "x", _X_POS_STANDARD },
                                                                        { "y", _Y_WHEEL },
                                                                        { "z", _Z_POS_SHIFTED_RIGHT }}, true, EASE.IN)
                                                                        .onComplete(() =>
                                                                        {
                                                                            // When this is still the current step, the other
                                                                            // wheel ports (2, 3, 4) are suggested too, and then
                                                                            // PORT_1 itself.
                                                                            if (_steps[_currentStep].port == CHASSIS_SENDER.PORT_1)
                                                                            {
                                                                                for (int i = 0; i < _steps.Count; i++)
                                                                                {
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_2) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType); }
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_3) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType); }
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_4) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType); }
                                                                                }
                                                                            }

                                                                            _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType);
                                                                            SoltaRa.instance.sound.playClip("Sound/vo/VO_113", 0, true).onComplete(_onPlayIntroAnimationDone);

                                                                        });
                break;

            case CHASSIS_SENDER.PORT_3:
                // Same right-side pose as PORT_1 apart from z, which is -130.
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                                                                    (){
                                                                        { "rotationY", _ROTATION_Y_RIGHT },
                                                                        { "x", _X_POS_STANDARD },
                                                                        { "y", _Y_WHEEL },
                                                                        { "z", -130f }}, true, EASE.IN)
                                                                        .onComplete(() =>
                                                                        {
                                                                            // Mirrors the PORT_1 case with ports 1, 2 and 4 as
                                                                            // the extra suggestions.
                                                                            if (_steps[_currentStep].port == CHASSIS_SENDER.PORT_3)
                                                                            {
                                                                                for (int i = 0; i < _steps.Count; i++)
                                                                                {
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_1) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType); }
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_2) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType); }
                                                                                    if (_steps[i].port == CHASSIS_SENDER.PORT_4) { _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType); }
                                                                                }
                                                                            }

                                                                            _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType);
                                                                            SoltaRa.instance.sound.playClip("Sound/vo/VO_113", 0, true).onComplete(_onPlayIntroAnimationDone);
                                                                        });
                break;
        }
    }

    // Attach one piece of blueprint
    protected override void _playFinishAnimation(int pStep)
    {
        // Runs when a piece is placed correctly. Every case except the wheel ports whose check
        // fails ends in `_showCheckmark` below.
        switch (_steps[pStep].port)
        {
            case CHASSIS_SENDER.CHASSIS:
                // The chassis step only tilts the workbench and levels rotationZ; no piece is
                // connected here.
                _workbench.setAnimation(0, "blueprints_tilt_up", 1, false);
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> { { "rotationZ", 0 } }, true, EASE.QUAD);
                break;

            case CHASSIS_SENDER.PORT_9:
                // The bumper-style first part is connected, and the blueprint fades while a 2 s
                // tween moves the vehicle into the PORT_7 viewing pose.
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_9, _scriptItemType, true, null, true, false);
                _workbench.setAnimation(0, "blueprints_fadeout", 1, false);
                _world.getTweener().tween(_blueprintVehicle, 2.0f, new Dictionary<string, float>
                                                                    {
                                                                        { "scale", 1.5f },
                                                                        { "x", 90f },
                                                                        { "y", 190f },
                                                                        { "z", -130f },
                                                                        { "rotationY", 98f }}, true, EASE.OUT, 0.5f)
                                                                        .onComplete(_onPlayFinishAnimationDone);
                break;

            case CHASSIS_SENDER.PORT_7:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_7, _scriptItemType, true, null, false, true);
                break;

            case CHASSIS_SENDER.PORT_6:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_6, _scriptItemType, true, null, false, true);
                break;

            case CHASSIS_SENDER.PORT_8:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_8, _scriptItemType, true, null, false, true);
                break;

            case CHASSIS_SENDER.PORT_1:
            case CHASSIS_SENDER.PORT_2:
            case CHASSIS_SENDER.PORT_3:
            case CHASSIS_SENDER.PORT_4:
                // If `_checkWheelStep` reports false, the method returns before `_showCheckmark`,
                // so no checkmark appears for that wheel.
                if (!_checkWheelStep())
                {
                    return;
                }
                break;
        }

        _showCheckmark();
    }

    /// <summary>
    /// Hint version of the finish: it shows the correct piece being connected for the current step
    /// without a checkmark, and can rearm the hint timer.
    /// </summary>
    protected override void _hintFinishAnimation(int pStep, bool pSetHintTimer = true)
    {
        switch (_steps[pStep].port)
        {
            case CHASSIS_SENDER.CHASSIS:
                // Chassis hint drops the vehicle to y 135 in 0.15 s, half the time of the normal
                // tweens.
                _world.getTweener().tween(_blueprintVehicle, 0.15f, new Dictionary<string, float> { { "y", 135f }, { "rotationZ", 0 } }, true, EASE.QUAD);
                break;

            case CHASSIS_SENDER.PORT_9:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_9, _scriptItemType, true, null, true, false);
                break;

            case CHASSIS_SENDER.PORT_7:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_7, _scriptItemType, true, null, true, true);
                break;

            case CHASSIS_SENDER.PORT_6:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_6, _scriptItemType, true, null, true, false);
                break;

            case CHASSIS_SENDER.PORT_8:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_8, _scriptItemType, true, null, true, true);
                break;

            case CHASSIS_SENDER.PORT_1:
            case CHASSIS_SENDER.PORT_2:
            case CHASSIS_SENDER.PORT_3:
            case CHASSIS_SENDER.PORT_4:
                // Wheel hints go through the same rotate-then-attach path as a real wheel
                // placement, with the hint flag set.
                _rotateAndConnectWheel(_steps[pStep].port, true);
                break;
        }

        if (pSetHintTimer)
        {
            // Rearms the hint countdown at 3; callers pass false to show a hint without
            // rescheduling another.
            _showHintTimer = 3;
        }
    }

    /// <summary>
    /// This function plays the VO for wheels - wheels are special because we don't want
    /// to repeat the last VO for wheels when you correctly install one
    /// </summary>
    private void _endWheelIntroAnimation()
    {
        if (_shouldPlayWheelsVO)
        {
            // Cleared before the clip starts, so a second call during playback goes straight to
            // the done callback instead of playing the clip again.
            _shouldPlayWheelsVO = false;
            SoltaRa.instance.sound.playClip("Sound/vo/VO_113", 1f, true).onComplete(_onPlayIntroAnimationDone);
        }
        else
        {
            _onPlayIntroAnimationDone();
        }
    }


    /// <summary>
    /// Ports 1 and 3 need the right-facing rotation (230) and ports 2 and 4 the left-facing one
    /// (130). When the vehicle already faces that way it attaches at once; otherwise it first turns
    /// in 0.3 s under the tween tag "wheel_in".
    /// </summary>
    protected override void _rotateAndConnectWheel(CHASSIS_SENDER pSender, bool pIsHint = false)
    {
        switch (pSender)
        {
            case CHASSIS_SENDER.PORT_1:
                // `Mathf.Epsilon` is the smallest positive float, so this is in effect an exact
                // comparison. For example, rotationY 230 attaches PORT_1 immediately, while 130
                // tweens to 230 and then attaches.
                if (Mathf.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_RIGHT) > Mathf.Epsilon)
                {
                    _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> { { "rotationY", _ROTATION_Y_RIGHT } }, true, EASE.IN, 0f, "wheel_in").onComplete(() =>
                    {
                        _attachWheel(CHASSIS_SENDER.PORT_1, pIsHint);
                    });
                }
                else
                {
                    _attachWheel(CHASSIS_SENDER.PORT_1, pIsHint);
                }
                break;

            case CHASSIS_SENDER.PORT_2:
                if (Mathf.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_LEFT) > Mathf.Epsilon)
                {
                    _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> { { "rotationY", _ROTATION_Y_LEFT } }, true, EASE.IN, 0f, "wheel_in").onComplete(() =>
                    {
                        _attachWheel(CHASSIS_SENDER.PORT_2, pIsHint);
                    });
                }
                else
                {
                    _attachWheel(CHASSIS_SENDER.PORT_2, pIsHint);
                }
                break;

            case CHASSIS_SENDER.PORT_3:
                if (Mathf.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_RIGHT) > Mathf.Epsilon)
                {
                    _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> { { "rotationY", _ROTATION_Y_RIGHT } }, true, EASE.IN, 0f, "wheel_in").onComplete(() =>
                    {
                        _attachWheel(CHASSIS_SENDER.PORT_3, pIsHint);
                    });
                }
                else
                {
                    _attachWheel(CHASSIS_SENDER.PORT_3, pIsHint);
                }
                break;

            case CHASSIS_SENDER.PORT_4:
                if (Mathf.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_LEFT) > Mathf.Epsilon)
                {
                    _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> { { "rotationY", _ROTATION_Y_LEFT } }, true, EASE.IN, 0f, "wheel_in").onComplete(() =>
                    {
                        _attachWheel(CHASSIS_SENDER.PORT_4, pIsHint);
                    });
                }
                else
                {
                    _attachWheel(CHASSIS_SENDER.PORT_4, pIsHint);
                }
                break;
        }
    }

    protected override void _attachWheel(CHASSIS_SENDER pPort, bool pIsHint)
    {
        // The completion callback is empty; `pIsHint` decides whether the connection is shown as a
        // hint.
        _blueprintVehicle.connectPiece(pPort, _scriptItemType, true, () =>
        {
        }, pIsHint, true, true);
    }

    /// <summary>
    /// Once a piece has been placed this decides what follows: a tread attachment for a wheel whose
    /// paired wheel is already on, the next step when the screw-in is skipped, or waiting for touch
    /// input.
    /// </summary>
    protected override void _onPlayFinishAnimationDone()
    {
        if (!_isHinting && _lastSender == CHASSIS_SENDER.PORT_1 || _lastSender == CHASSIS_SENDER.PORT_2 ||
            _lastSender == CHASSIS_SENDER.PORT_3 || _lastSender == CHASSIS_SENDER.PORT_4)
        {
            switch (_lastSender)
            {
                case CHASSIS_SENDER.PORT_1:
                    // Each wheel checks the `_wheelsAttached` entry it is paired with (PORT_1 with
                    // index 2, PORT_3 with 0, PORT_2 with 3, PORT_4 with 1). Ports 1 and 3 share
                    // the +1 tread side and ports 2 and 4 the -1 side.
                    if (_wheelsAttached[2])
                    {
                        _attachTreads(_lastSender);
                        // Returning here skips the screw-in handling below; `_attachTreads`
                        // resumes input itself.
                        return;
                    }
                    break;

                case CHASSIS_SENDER.PORT_2:
                    if (_wheelsAttached[3])
                    {
                        _attachTreads(_lastSender);
                        return;
                    }
                    break;

                case CHASSIS_SENDER.PORT_3:
                    if (_wheelsAttached[0])
                    {
                        _attachTreads(_lastSender);
                        return;
                    }
                    break;

                case CHASSIS_SENDER.PORT_4:
                    if (_wheelsAttached[1])
                    {
                        _attachTreads(_lastSender);
                        return;
                    }
                    break;
            }
        }
        
        // With the screw-in skipped the script advances at once; otherwise it waits for touch with
        // true, whereas the tread path passes false.
        if (_skipNextScrewInStep)
        {
            _goToNextStep();
        }
        else
        {
            _waitForTouchInput(true);
        }
    }

    private void _attachTreads(CHASSIS_SENDER pPort)
    {
        switch (pPort)
        {
            case CHASSIS_SENDER.PORT_1:
            case CHASSIS_SENDER.PORT_3:
                // The tread side argument is +1 for the right-hand wheels and -1 for the left-hand
                // ones. Both branches then play VO_143, wait a further 2 s and resume touch input.
                _blueprintVehicle.attachTread(1, CHASSIS_ITEM.BULLDOZER);
                SoltaRa.instance.sound.playClip("Sound/vo/VO_143", 1, true).onComplete(() =>
                {
                    _world.getTweener().timer(2f).onComplete(() => { _waitForTouchInput(false); });
                });
                break;

            case CHASSIS_SENDER.PORT_2:
            case CHASSIS_SENDER.PORT_4:
                _blueprintVehicle.attachTread(-1, CHASSIS_ITEM.BULLDOZER);
                SoltaRa.instance.sound.playClip("Sound/vo/VO_143", 1, true).onComplete(() =>
                {
                    _world.getTweener().timer(2f).onComplete(() => { _waitForTouchInput(false); });
                });
                break;
        }
    }

    protected override void _onHintFinishAnimationDone()
    {
        // The base handler runs first, so `_noInputCount` and the step state seen below are
        // whatever it leaves.
        base._onHintFinishAnimationDone();

        // The first piece we're trying to attach is the chassis.  Make sure all screws on the chassis have been attached
        // before try to hint the user with a screw on another part of the bulldozer.
        int boltsAttachedRequiredBeforeHinting = 1;
        if (_steps[_currentStep].port == CHASSIS_SENDER.CHASSIS)
        {
            boltsAttachedRequiredBeforeHinting = 2;
        }

        // The count must exceed the threshold. On the chassis a count of 2 does nothing and 3
        // starts the hint; on other steps 2 already starts it.
        if (_noInputCount > boltsAttachedRequiredBeforeHinting)
        {
            // Default to hint animation for bolt looks better
            _blueprintVehicle.setBoltInvisible(_steps[_currentStep].port);
            _hintIntroAnimation(_currentStep);
        }
    }

    // Highlight scale needs to be smaller from the standand rocket
    protected override void _highlightPart()
    {
        // The glow placement and scale for each port are set here, before the base shows the
        // highlight. A port with no case, such as PORT_5, keeps the glow's previous position and
        // scale.
        switch (_steps[_currentStep].port)
        {
            case CHASSIS_SENDER.CHASSIS:
                _glow.pos.to(0, -18, -1.5f);
                _glow.scale = 0.75f;
                break;

            case CHASSIS_SENDER.PORT_1:
                _glow.pos.to(_X_POS_STANDARD, 175f, -1.5f);
                _glow.scale = 0.75f;
                break;

            case CHASSIS_SENDER.PORT_2:
                _glow.pos.to(-12f, 140f, -1.5f);
                _glow.scale = 0.7f;
                break;

            case CHASSIS_SENDER.PORT_3:
                _glow.pos.to(-180f, 105f, -1.5f);
                _glow.scale = 0.65f;
                break;

            case CHASSIS_SENDER.PORT_4:
                _glow.pos.to(220f, 110, -1.5f);
                _glow.scale = 0.7f;
                break;

            case CHASSIS_SENDER.PORT_6:
                _glow.pos.to(-215f, 140f, -1.5f);
                _glow.scale = 0.6f;
                break;

            case CHASSIS_SENDER.PORT_7:
                _glow.pos.to(-210f, 33f, -1.5f);
                _glow.scale = 0.75f;
                break;

            case CHASSIS_SENDER.PORT_8:
                // PORT_8's glow sits near the centre at 0.6 scale, matching the back view its
                // intro turns to.
                _glow.pos.to(-63, 0, -1.5f);
                _glow.scale = 0.6f;
                break;

            case CHASSIS_SENDER.PORT_9:
                _glow.pos.to(0f, -100f, -1.5f);
                _glow.scale = 1f;
                break;
        }

        base._highlightPart();
    }

    protected override void _playCompleteAnimation()
    {
        // Side pieces are attached before the final turn, so the finished vehicle is shown whole
        // when it swings to rotationY 130.
        _blueprintVehicle.attachSidePieces(CHASSIS_ITEM.BULLDOZER);
        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_18", 1f, true);
        // Each stage waits for the one before. After the turn the back reward effect starts, then
        // VO_126, the SFX_APP_21 effect and a random reward line play in turn, and then the front
        // "ScreenBurst" starts.
        _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float> { { "rotationY", _ROTATION_Y_COMPLETE } }, true, EASE.IN, 0.8f).onComplete(() =>
        {
            _spineFXBack.visible = true;
            _spineFXBack.scale = 0.4f;
            _spineFXBack.setAnimation(0, "reward_start", 1, false);
            // The looping "reward" animation is queued after the one-shot "reward_start" on the
            // same track.
            _spineFXBack.addAnimation(0, "reward", true, 0f);
            SoltaRa.instance.sound.playClip("Sound/vo/VO_126", 1f, true).onComplete(() =>
            {
                SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_21", 1f, true).onComplete(() =>
                {
                    SoltaRa.instance.sound.playClip(SoltaRa.instance.getRandomRewardVO(), 1f, true).onComplete(() =>
                    {
                        _spineFXFront.visible = true;
                        _spineFXFront.scale = 0.4f;
                        _spineFXFront.setAnimation(0, "ScreenBurst", 1, false);
                    });
                });
            });
        });
    }

    /// <summary>
    /// Called when the screen burst ends. It swaps the build vehicle for the complete vehicle posed
    /// for the reward type, then runs the ending voice-over, the vehicle leaving and the frog
    /// animation whose completion finishes the blueprint.
    /// </summary>
    public override void onScreenBurstComplete()
    {
        _blueprintVehicle.setAllVisible(false);

        // Only reward types 0, 1 and 2 have poses; any other value leaves the complete vehicle
        // where it already is.
        switch (_worldBlueprints.rewardType)
        {
            case 0:
                _worldBlueprints.completeVehicle.pos.to(75f, 20f, -360f);
                _worldBlueprints.completeVehicle.setRotation(80f, 190f, -67f);
                break;

            case 1:
                _worldBlueprints.completeVehicle.pos.to(_Y_WHEEL, 20f, -350f);
                _worldBlueprints.completeVehicle.setRotation(80f, 190f, -67f);
                break;

            case 2:
                _worldBlueprints.completeVehicle.pos.to(150f, 16f, -322f);
                _worldBlueprints.completeVehicle.setRotation(100f, 10f, 119f);
                break;
        }

        _worldBlueprints.completeVehicle.visible = true;
        _worldBlueprints.completeVehicle.enter(_worldBlueprints.rewardType);
        // The vehicle animation is held at speed 0 while the backdrop and frog are set up, then
        // released to 1 below and slowed to 0.5 as it leaves.
        _worldBlueprints.completeVehicle.setAnimationSpeed(0);
        _worldBlueprints.vehicleCompleteBG.visible = true;

        _worldBlueprints.startRewardBackgroundAnimation();

        // For reward type 0 the frog is already on screen, idling in a loop, before the vehicle
        // leaves.
        if (_worldBlueprints.rewardType == 0)
        {
            _froggy.setAnimation(0, "idle_position1", 1, true);
            _froggy.visible = true;
        }

        _spineFXBack.visible = false;
        _spineFXFront.visible = false;

        _worldBlueprints.completeVehicle.setAnimationSpeed(1f);
        SoltaRa.instance.sound.playClip(_getEndingVO(_worldBlueprints.rewardType), 1f, true).onComplete(() =>
        {
            _worldBlueprints.completeVehicle.setAnimationSpeed(0.5f);
            _worldBlueprints.completeVehicle.leave(_worldBlueprints.rewardType);
            SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_52", 1f, true).onComplete(() =>
            {
                // Type 0 queues the frog's second idle; every other type shows the frog and plays
                // "hopon". Either way `_onFrogAnimComplete` later calls `setBlueprintComplete`.
                switch (_worldBlueprints.rewardType)
                {
                    case 0:
                        _froggy.addAnimation(0, "idle_position2", false, 0);
                        break;
                    default:
                        _froggy.setAnimation(0, "hopon", 1, false);
                        _froggy.visible = true;
                        break;
                }
            });
        });
    }

    /// <summary>
    /// Only 0 and 1 have their own clips; type 2 and any other value share VO_134.
    /// </summary>
    private string _getEndingVO(int pType)
    {
        switch (pType)
        {
            case 0:
                return "Sound/vo/VO_132";

            case 1:
                return "Sound/vo/VO_133";

            default:
                return "Sound/vo/VO_134";
        }
    }

    /// <summary>
    /// Returns the voice-over naming the current part. All four wheels share VO_113, and any port
    /// without a case falls back to the full chassis clip VO_109 rather than the short VO_109_b.
    /// </summary>
    protected override string _getPartNameVO()
    {
        switch (_steps[_currentStep].port)
        {
            case CHASSIS_SENDER.CHASSIS:
                return "Sound/vo/VO_109_b";

            case CHASSIS_SENDER.PORT_1:
            case CHASSIS_SENDER.PORT_2:
            case CHASSIS_SENDER.PORT_3:
            case CHASSIS_SENDER.PORT_4:
                return "Sound/vo/VO_113";

            case CHASSIS_SENDER.PORT_6:
                return "Sound/vo/VO_118";

            case CHASSIS_SENDER.PORT_7:
                return "Sound/vo/VO_115";

            case CHASSIS_SENDER.PORT_8:
                return "Sound/vo/VO_123";

            case CHASSIS_SENDER.PORT_9:
                return "Sound/vo/VO_111";
        }

        return "Sound/vo/VO_109";
    }

    /// <summary>
    /// Turns the vehicle so the side holding the wrongly chosen port faces the camera, then after
    /// 0.4 s suggests that port with the wrong-piece flag, giving the turn time to get under way.
    /// </summary>
    protected override void _showWrongPiece(CHASSIS_SENDER pPort, CHASSIS_ITEM pType = CHASSIS_ITEM.NONE)
    {
        switch (pPort)
        {
            case CHASSIS_SENDER.PORT_1:
            case CHASSIS_SENDER.PORT_3:
                _rotateVehicle(VEHICLE_ROTATION.RIGHT);
                break;

            case CHASSIS_SENDER.PORT_2:
            case CHASSIS_SENDER.PORT_4:
            // PORT_5 and PORT_7 turn left with ports 2 and 4. PORT_5 is not one of this
            // blueprint's steps but can still arrive here.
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

        _world.getTweener().timer(0.4f).onComplete(() =>
        {
            _blueprintVehicle.suggestPiece(pPort, pType, true);
        });
    }

    /// <summary>
    /// Both ends of the frog's reward sequence lead to `setBlueprintComplete`: directly after
    /// "hopon", or 1.5 s after "idle_position2" gives way to the looping "idle_position3".
    /// </summary>
    private void _onFrogAnimComplete(Spine.TrackEntry t)
    {
        switch (t.animation.name)
        {
            case "hopon":
                _worldBlueprints.setBlueprintComplete();
                break;

            case "idle_position2":
                _froggy.setAnimation(0, "idle_position3", 1f, true);
                _world.getTweener().timer(1.5f).onComplete(() => { _worldBlueprints.setBlueprintComplete(); });
                break;
        }
    }

    private void _onFrogAnimEvent(Spine.TrackEntry t, Spine.Event e)
    {
        // Only the "ribbit" event is handled and plays a sound; every other Spine event on the
        // frog is ignored.
        switch (e.data.name)
        {
            case "ribbit":
                SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_49", 1f, true);
                break;
        }
    }
}
