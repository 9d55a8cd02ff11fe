/*
 * Runs the ten-step car assembly on top of the shared blueprint base class: it sets the car's
 * starting pose, the ordered list of ports to fill, and for each port the vehicle tween, the voice
 * clip, the glow spot and how its piece is connected. For each step, _playIntroAnimation turns the
 * vehicle and suggests the piece, and then _playFinishAnimation or _hintFinishAnimation connects
 * it. Callbacks such as _onPlayIntroAnimationDone and _onPlayFinishAnimationDone hand control back
 * to the base. The ports PORT_1 to PORT_4 are routed through the wheel methods, and in the PORT_2
 * intro the _shouldPlayWheelsVO flag decides whether their clip plays. After the last step,
 * _playCompleteAnimation chains sounds and effects, and onScreenBurstComplete swaps in the
 * finished vehicle and ends in setBlueprintComplete.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScriptBlueprintsRaceCar : ScriptBlueprintsBase
{
    /// <summary>
    /// Set true in the constructor and read only by _endWheelIntroAnimation, which clears it on its
    /// first run; from then on that method skips the clip and reports the intro as done at once.
    /// </summary>
    private bool _shouldPlayWheelsVO;

    // unique
    private const float _X_POS_STANDARD = 40f;
    /// <summary>
    /// The X, Y and Z values below are the vehicle poses used as tween targets in the intro and
    /// finish animations, and _X_POS_STANDARD is also the glow x for PORT_1; _initVehicle starts at
    /// x 5 and y 80 but reuses _Z_POS_STANDARD for z.
    /// </summary>
    private const float _X_POS_SHIFTED_RIGHT = 92f;
    private const float _X_POS_SHIFTED_LEFT = 0f;

    private const float _Y_POS_STANDARD = 140f;
    private const float _Y_POS_SHIFTED_DOWN = 170f;
    private const float _Y_POS_SHIFTED_UP = 85f;

    private const float _Z_POS_STANDARD = -250f;
    private const float _Z_POS_SHIFTED_RIGHT = -210f;
    private const float _Z_POS_SHIFTED_LEFT = -265f;

    /// <summary>
    /// Passes CHASSIS_ITEM.CAR to the base, the same item type that _initVehicle later loads with
    /// setAll.
    /// </summary>
    public ScriptBlueprintsRaceCar(WorldBlueprints pWorld)
        : base(pWorld, CHASSIS_ITEM.CAR)
    {
        _shouldPlayWheelsVO = true;
    }

    // unique
    protected override float _ROTATION_Y_BLOCK
    {
        // _initVehicle uses this yaw of 90 as the starting pose before any port tween runs.
        get
        {
            return 90f;
        }
    }

    /// <summary>
    /// This yaw is the target for the PORT_6 and PORT_8 intro poses, and _showWrongPiece turns to
    /// BACK for those same two ports.
    /// </summary>
    protected override float _ROTATION_Y_BACK
    {
        get
        {
            return 305f;
        }
    }

    /// <summary>
    /// This yaw of 125 is used by the PORT_7, PORT_5, PORT_2 and PORT_4 intros and by the PORT_9
    /// finish tween, and _rotateAndConnectWheel uses it for PORT_2 and PORT_4.
    /// </summary>
    protected override float _ROTATION_Y_LEFT
    {
        get
        {
            return 125f;
        }
    }

    /// <summary>
    /// This yaw of 230 is the pose for PORT_1 and PORT_3, in both their intros and
    /// _rotateAndConnectWheel.
    /// </summary>
    protected override float _ROTATION_Y_RIGHT
    {
        get
        {
            return 230f;
        }
    }

    /// <summary>
    /// Final yaw that _playCompleteAnimation tweens to before the reward effects start.
    /// </summary>
    protected override float _ROTATION_Y_COMPLETE
    {
        get
        {
            return 130f;
        }
    }

    /// <summary>
    /// Equals the ten entries that _initBlueprintSteps adds, so the list and this count must be
    /// changed together.
    /// </summary>
    protected override int _blueprintStepCount
    {
        get
        {
            return 10;
        }
    }

    public override void dispose()
    {
        base.dispose();
    }

    protected override void _initVehicle()
    {
        // Takes the vehicle that the world owns rather than creating one, so every pose and
        // visibility change here acts on that shared object.
        _blueprintVehicle = (_world as WorldBlueprints).vehicle;
        _blueprintVehicle.x = 5f;
        _blueprintVehicle.y = 80f;
        _blueprintVehicle.z = _Z_POS_STANDARD;
        _blueprintVehicle.rotationX = 0f;
        _blueprintVehicle.rotationY = _ROTATION_Y_BLOCK;
        _blueprintVehicle.rotationZ = 0f;
        _blueprintVehicle.scale = 1.15f;
        _blueprintVehicle.setAll(CHASSIS_ITEM.CAR);
        // All car pieces are loaded by setAll but hidden here; after this, pieces appear only
        // through suggestPiece and connectPiece calls.
        _blueprintVehicle.setAllVisible(false);
    }

    // unique
    protected override void _initBlueprintSteps()
    {
        // Clearing first keeps a repeated init from appending a second set of ten steps. The add
        // order below is the step order: index 0 is the chassis with item NONE, then PORT_9, 7, 6,
        // 5 and 8, then the four wheel ports PORT_2, 4, 1 and 3 last.
        _steps.Clear();
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.NONE, CHASSIS_SENDER.CHASSIS));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.CAR, CHASSIS_SENDER.PORT_9));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.CAR, CHASSIS_SENDER.PORT_7));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.CAR, CHASSIS_SENDER.PORT_6));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.CAR, CHASSIS_SENDER.PORT_5));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.CAR, CHASSIS_SENDER.PORT_8));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.CAR, CHASSIS_SENDER.PORT_2));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.CAR, CHASSIS_SENDER.PORT_4));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.CAR, CHASSIS_SENDER.PORT_1));
        _steps.Add(new BlueprintStep(CHASSIS_ITEM.CAR, CHASSIS_SENDER.PORT_3));
    }

    /// <summary>
    /// Picks the intro from the port of step pStep. The CHASSIS and PORT_9 cases act at once
    /// without a tween, so PORT_9 is suggested from the _initVehicle pose. Every other case tweens
    /// the vehicle for 0.3s and then suggests the piece and plays a clip whose completion calls
    /// _onPlayIntroAnimationDone to give control back to the base.
    /// </summary>
    protected override void _playIntroAnimation(int pStep)
    {
        switch (_steps[pStep].port)
        {
            case CHASSIS_SENDER.CHASSIS:
                SoltaRa.instance.sound.playClip("Sound/vo/VO_109").onComplete(_onPlayIntroAnimationDone);
                break;

            case CHASSIS_SENDER.PORT_9:
                SoltaRa.instance.sound.playClip("Sound/vo/VO_110").onComplete(_onPlayIntroAnimationDone);
                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_9, _scriptItemType);
                break;

            case CHASSIS_SENDER.PORT_7:
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                {
                    { "rotationY", _ROTATION_Y_LEFT },
                    { "x", _X_POS_SHIFTED_RIGHT },
                    { "y", _Y_POS_STANDARD },
                    { "z", _Z_POS_STANDARD }
                }, true, EASE.IN).onComplete(delegate
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_114").onComplete(_onPlayIntroAnimationDone);
                    _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_7, _scriptItemType);
                });
                break;

            case CHASSIS_SENDER.PORT_6:
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                {
                    { "rotationY", _ROTATION_Y_BACK },
                    { "x", _X_POS_SHIFTED_RIGHT },
                    { "y", _Y_POS_STANDARD },
                    { "z", _Z_POS_SHIFTED_RIGHT }
                }, true, EASE.IN).onComplete(delegate
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_117").onComplete(_onPlayIntroAnimationDone);
                    _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_6, _scriptItemType);
                });
                break;

            case CHASSIS_SENDER.PORT_5:
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                {
                    { "rotationY", _ROTATION_Y_LEFT },
                    { "x", _X_POS_SHIFTED_RIGHT },
                    { "y", _Y_POS_STANDARD },
                    { "z", _Z_POS_SHIFTED_RIGHT }
                }, true, EASE.IN).onComplete(delegate
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_120").onComplete(_onPlayIntroAnimationDone);
                    _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_5, _scriptItemType);
                });
                break;

            case CHASSIS_SENDER.PORT_8:
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                {
                    { "rotationY", _ROTATION_Y_BACK },
                    { "x", _X_POS_STANDARD },
                    { "y", _Y_POS_SHIFTED_DOWN },
                    { "z", _Z_POS_SHIFTED_RIGHT }
                }, true, EASE.IN).onComplete(delegate
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_122").onComplete(_onPlayIntroAnimationDone);
                    _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_8, _scriptItemType);
                });
                break;

            case CHASSIS_SENDER.PORT_2:
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                {
                    { "rotationY", _ROTATION_Y_LEFT },
                    { "x", _X_POS_SHIFTED_LEFT },
                    { "y", _Y_POS_SHIFTED_UP },
                    { "z", _Z_POS_SHIFTED_LEFT }
                }, true, EASE.IN).onComplete(delegate
                {
                    // This check reads _currentStep when the tween ends, not pStep. If the current
                    // step is still PORT_2, every other wheel port found in _steps is suggested as
                    // well; with the list above, PORT_1, PORT_3 and PORT_4 each appear once, so
                    // each is suggested once before PORT_2 itself.
                    if (_steps[_currentStep].port == CHASSIS_SENDER.PORT_2)
                    {
                        foreach (BlueprintStep step in _steps)
                        {
                            if (step.port == CHASSIS_SENDER.PORT_1)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType);
                            }

                            if (step.port == CHASSIS_SENDER.PORT_3)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType);
                            }

                            if (step.port == CHASSIS_SENDER.PORT_4)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType);
                            }
                        }

                        // The intro ends through _endWheelIntroAnimation here, so the wheel clip
                        // plays only while _shouldPlayWheelsVO is still true; otherwise
                        // _onPlayIntroAnimationDone is called at once.
                        _endWheelIntroAnimation();
                        _shouldPlayWheelsVO = false;
                        _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);
                    }
                    else
                    {
                        // When the step has moved on, only PORT_2 is suggested and the clip always
                        // plays before the done callback.
                        _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);
                        SoltaRa.instance.sound.playClip("Sound/vo/VO_113").onComplete(_onPlayIntroAnimationDone);
                    }
                });
                break;

            case CHASSIS_SENDER.PORT_4:
                // Uses the same pose as PORT_2: left yaw, x shifted left, y shifted up and z
                // shifted left.
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                {
                    { "rotationY", _ROTATION_Y_LEFT },
                    { "x", _X_POS_SHIFTED_LEFT },
                    { "y", _Y_POS_SHIFTED_UP },
                    { "z", _Z_POS_SHIFTED_LEFT }
                }, true, EASE.IN).onComplete(delegate
                {
                    // Unlike PORT_2, this branch never checks _shouldPlayWheelsVO. The step match
                    // only adds suggestions for the other wheel ports, and PORT_4 is always
                    // suggested and the clip always played afterwards.
                    if (_steps[_currentStep].port == CHASSIS_SENDER.PORT_4)
                    {
                        foreach (BlueprintStep step in _steps)
                        {
                            if (step.port == CHASSIS_SENDER.PORT_1)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType);
                            }

                            if (step.port == CHASSIS_SENDER.PORT_2)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);
                            }

                            if (step.port == CHASSIS_SENDER.PORT_3)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType);
                            }
                        }
                    }

                    _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType);
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_113", 0f).onComplete(_onPlayIntroAnimationDone);
                });
                break;

            case CHASSIS_SENDER.PORT_1:
                // PORT_1 and PORT_3 share the right yaw, standard x and shifted-up y, and differ
                // only in z: PORT_1 uses _Z_POS_SHIFTED_RIGHT (-210) and PORT_3 uses
                // _Z_POS_STANDARD (-250).
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                {
                    { "rotationY", _ROTATION_Y_RIGHT },
                    { "x", _X_POS_STANDARD },
                    { "y", _Y_POS_SHIFTED_UP },
                    { "z", _Z_POS_SHIFTED_RIGHT }
                }, true, EASE.IN).onComplete(delegate
                {
                    // Same pattern as PORT_4: when the current step is PORT_1, the other three
                    // wheel ports are suggested as well, and PORT_1 plus the clip follow in either
                    // case.
                    if (_steps[_currentStep].port == CHASSIS_SENDER.PORT_1)
                    {
                        foreach (BlueprintStep step in _steps)
                        {
                            if (step.port == CHASSIS_SENDER.PORT_2)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);
                            }

                            if (step.port == CHASSIS_SENDER.PORT_3)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType);
                            }

                            if (step.port == CHASSIS_SENDER.PORT_4)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType);
                            }
                        }
                    }

                    _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType);
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_113", 0f).onComplete(_onPlayIntroAnimationDone);
                });
                break;

            case CHASSIS_SENDER.PORT_3:
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                {
                    { "rotationY", _ROTATION_Y_RIGHT },
                    { "x", _X_POS_STANDARD },
                    { "y", _Y_POS_SHIFTED_UP },
                    { "z", _Z_POS_STANDARD }
                }, true, EASE.IN).onComplete(delegate
                {
                    // Same pattern again, with PORT_1, PORT_2 and PORT_4 as the extra suggestions.
                    if (_steps[_currentStep].port == CHASSIS_SENDER.PORT_3)
                    {
                        foreach (BlueprintStep step in _steps)
                        {
                            if (step.port == CHASSIS_SENDER.PORT_1)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_1, _scriptItemType);
                            }

                            if (step.port == CHASSIS_SENDER.PORT_2)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_2, _scriptItemType);
                            }

                            if (step.port == CHASSIS_SENDER.PORT_4)
                            {
                                _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_4, _scriptItemType);
                            }
                        }
                    }

                    _blueprintVehicle.suggestPiece(CHASSIS_SENDER.PORT_3, _scriptItemType);
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_113", 0f).onComplete(_onPlayIntroAnimationDone);
                });
                break;
        }
    }

    /// <summary>
    /// Connects the step's piece for real; the fifth connectPiece argument is false here, the slot
    /// through which _attachWheel passes the hint flag. Each case except the early wheel return
    /// ends in _showCheckmark below, including any port the switch does not list.
    /// </summary>
    protected override void _playFinishAnimation(int pStep)
    {
        Debug.Log("[ScriptBlueprintsRaceCar](_playFinishAnimation)" + _steps[pStep].port);
        switch (_steps[pStep].port)
        {
            case CHASSIS_SENDER.CHASSIS:
                // The chassis finish tilts the workbench animation and levels rotationZ over 0.3s.
                _workbench.setAnimation(0, "blueprints_tilt_up", 1, false, true);
                _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                {
                    { "rotationZ", 0f }
                }, true, EASE.QUAD);
                break;

            case CHASSIS_SENDER.PORT_9:
                // PORT_9 is the only case here that hooks _onPlayFinishAnimationDone directly,
                // after a 2s tween that scales the car to 1.5 and moves it into the PORT_7 intro
                // position and yaw.
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_9, _scriptItemType, true, null, true);
                _workbench.setAnimation(0, "blueprints_fadeout", 1, false, true);
                _world.getTweener().tween(_blueprintVehicle, 2f, new Dictionary<string, float>
                {
                    { "scale", 1.5f },
                    { "x", _X_POS_SHIFTED_RIGHT },
                    { "y", _Y_POS_STANDARD },
                    { "rotationY", _ROTATION_Y_LEFT }
                }, true, EASE.OUT, 0.5f).onComplete(_onPlayFinishAnimationDone);
                break;

            case CHASSIS_SENDER.PORT_7:
                // PORT_7 and PORT_8 pass an extra trailing true that the PORT_6 and PORT_5 calls
                // leave out, and _attachWheel passes it too.
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_7, _scriptItemType, true, null, false, true);
                break;

            case CHASSIS_SENDER.PORT_6:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_6, _scriptItemType, true, null, false);
                break;

            case CHASSIS_SENDER.PORT_5:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_5, _scriptItemType, true, null, false);
                break;

            case CHASSIS_SENDER.PORT_8:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_8, _scriptItemType, true, null, false, true);
                break;

            case CHASSIS_SENDER.PORT_1:
            case CHASSIS_SENDER.PORT_2:
            case CHASSIS_SENDER.PORT_3:
            case CHASSIS_SENDER.PORT_4:
                // For the wheel ports, a false result from _checkWheelStep returns early, so no
                // checkmark is shown for that call.
                if (!_checkWheelStep())
                {
                    return;
                }
                break;

        }
        
        _showCheckmark();
    }

    /// <summary>
    /// Mirrors _playFinishAnimation with true in connectPiece's hint slot and no checkmark. The
    /// chassis instead gets a quicker 0.15s tween to y 135 with rotationZ leveled, and the wheel
    /// ports are routed through _rotateAndConnectWheel as hints.
    /// </summary>
    protected override void _hintFinishAnimation(int pStep, bool pSetHintTimer = true)
    {
        switch (_steps[pStep].port)
        {
            case CHASSIS_SENDER.CHASSIS:
                _world.getTweener().tween(_blueprintVehicle, 0.15f, new Dictionary<string, float>
                {
                    { "y", 135f },
                    { "rotationZ", 0f }
                }, true, EASE.QUAD);
                break;
            
            case CHASSIS_SENDER.PORT_9:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_9, _scriptItemType, true, null, true);
                break;
            
            case CHASSIS_SENDER.PORT_7:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_7, _scriptItemType, true, null, true, true);
                break;
            
            case CHASSIS_SENDER.PORT_6:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_6, _scriptItemType, true, null, true);
                break;
            
            case CHASSIS_SENDER.PORT_5:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_5, _scriptItemType, true, null, true);
                break;
            
            case CHASSIS_SENDER.PORT_8:
                _blueprintVehicle.connectPiece(CHASSIS_SENDER.PORT_8, _scriptItemType, true, null, true, true);
                break;
            
            case CHASSIS_SENDER.PORT_1:
            case CHASSIS_SENDER.PORT_2:
            case CHASSIS_SENDER.PORT_3:
            case CHASSIS_SENDER.PORT_4:
                _rotateAndConnectWheel(_steps[pStep].port, true);
                break;
        }

        // A true pSetHintTimer restarts _showHintTimer at 3 seconds; passing false connects the
        // hint piece without touching the timer.
        if (pSetHintTimer)
        {
            _showHintTimer = 3f;
        }
    }

    /// <summary>
    /// Both branches end in _onPlayIntroAnimationDone, either after the clip or directly, so the
    /// base advances whether or not the clip is skipped. The flag is cleared before the clip
    /// starts, so a second call made during playback takes the direct branch.
    /// </summary>
    private void _endWheelIntroAnimation()
    {
        if (_shouldPlayWheelsVO)
        {
            _shouldPlayWheelsVO = false;
            SoltaRa.instance.sound.playClip("Sound/vo/VO_113").onComplete(_onPlayIntroAnimationDone);
        }
        else
        {
            _onPlayIntroAnimationDone();
        }
    }

    /// <summary>
    /// PORT_1 and PORT_3 need the right yaw, and PORT_2 and PORT_4 need the left yaw. When the
    /// current yaw differs from the target by more than Mathf.Epsilon, the car turns for 0.3s in a
    /// tween labeled "wheel_in" and then attaches; otherwise it attaches at once. For example,
    /// after the PORT_2 intro the yaw is 125, so PORT_4 attaches immediately while PORT_1 first
    /// turns to 230. Any other port does nothing.
    /// </summary>
    protected override void _rotateAndConnectWheel(CHASSIS_SENDER pSender, bool pIsHint = false)
    {
        switch (pSender)
        {
            case CHASSIS_SENDER.PORT_1:
                if (System.Math.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_RIGHT) > Mathf.Epsilon)
                {
                    _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                    {
                        { "rotationY", _ROTATION_Y_RIGHT }
                    }, true, EASE.IN, 0f, "wheel_in").onComplete(delegate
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
                if (System.Math.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_LEFT) > Mathf.Epsilon)
                {
                    _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                    {
                        { "rotationY", _ROTATION_Y_LEFT }
                    }, true, EASE.IN, 0f, "wheel_in").onComplete(delegate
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
                if (System.Math.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_RIGHT) > Mathf.Epsilon)
                {
                    _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                    {
                        { "rotationY", _ROTATION_Y_RIGHT }
                    }, true, EASE.IN, 0f, "wheel_in").onComplete(delegate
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
                if (System.Math.Abs(_blueprintVehicle.rotationY - _ROTATION_Y_LEFT) > Mathf.Epsilon)
                {
                    _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
                    {
                        { "rotationY", _ROTATION_Y_LEFT }
                    }, true, EASE.IN, 0f, "wheel_in").onComplete(delegate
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
        // pIsHint goes into the same argument slot that the finish and hint methods fill with
        // false and true, and the trailing true matches the PORT_7 and PORT_8 calls.
        _blueprintVehicle.connectPiece(pPort, _scriptItemType, true, null, pIsHint, true);
    }

    protected override void _onHintFinishAnimationDone()
    {
        base._onHintFinishAnimationDone();

        // The threshold is 1 for ordinary ports and 2 for the chassis. Because the comparison
        // below is strictly greater, the hint replays once _noInputCount reaches 2, or 3 on the
        // chassis step.
        int noInputCount = 1;
        if (_steps[_currentStep].port == CHASSIS_SENDER.CHASSIS)
        {
            noInputCount = 2;
        }

        if (_noInputCount > noInputCount)
        {
            // The bolt of the current port is hidden before _hintIntroAnimation replays the intro
            // for the same step.
            _blueprintVehicle.setBoltInvisible(_steps[_currentStep].port);
            _hintIntroAnimation(_currentStep);
        }
    }

    // unique positions
    protected override void _highlightPart()
    {
        // Places and sizes the glow for the current step's port, always at z -1.5, before
        // base._highlightPart runs. Only PORT_1 takes its x from a pose constant (_X_POS_STANDARD,
        // 40); the other spots are fixed values, and an unlisted port keeps the previous glow
        // settings.
        switch (_steps[_currentStep].port)
        {
            case CHASSIS_SENDER.CHASSIS:
                _glow.pos.to(0f, -18f, -1.5f);
                _glow.scale = 0.75f;
                break;
            
            case CHASSIS_SENDER.PORT_1:
                _glow.pos.to(_X_POS_STANDARD, 77f, -1.5f);
                _glow.scale = 0.75f;
                break;
            
            case CHASSIS_SENDER.PORT_2:
                _glow.pos.to(-12f, 94f, -1.5f);
                _glow.scale = 0.7f;
                break;
            
            case CHASSIS_SENDER.PORT_3:
                _glow.pos.to(-200f, 69f, -1.5f);
                _glow.scale = 0.65f;
                break;
            
            case CHASSIS_SENDER.PORT_4:
                _glow.pos.to(241f, 57f, -1.5f);
                _glow.scale = 0.7f;
                break;
            
            case CHASSIS_SENDER.PORT_5:
                _glow.pos.to(-230f, 135f, -1.5f);
                _glow.scale = 0.5f;
                break;
            
            case CHASSIS_SENDER.PORT_6:
                _glow.pos.to(-190f, 130f, -1.5f);
                _glow.scale = 0.5f;
                break;
            
            case CHASSIS_SENDER.PORT_7:
                _glow.pos.to(-140f, -100f, -1.5f);
                _glow.scale = 0.5f;
                break;
            
            case CHASSIS_SENDER.PORT_8:
                _glow.pos.to(-135f, -40f, -1.5f);
                _glow.scale = 0.6f;
                break;
            
            case CHASSIS_SENDER.PORT_9:
                _glow.pos.to(0f, -140f, -1.5f);
                _glow.scale = 1f;
                break;
        }

        base._highlightPart();
    }

    protected override void _playCompleteAnimation()
    {
        // Side pieces are attached and a sound is started without waiting for it. The turn to
        // _ROTATION_Y_COMPLETE is then tweened, and everything after it is chained, each step
        // waiting for the previous clip to finish.
        _blueprintVehicle.attachSidePieces(CHASSIS_ITEM.CAR);
        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_18");
        
        _world.getTweener().tween(_blueprintVehicle, 0.3f, new Dictionary<string, float>
        {
            { "rotationY", _ROTATION_Y_COMPLETE }
        }, true, EASE.IN, 0.8f).onComplete(delegate
        {
            _spineFXBack.visible = true;
            _spineFXBack.scale = 0.4f;
            // The back effect plays "reward_start" once and then queues "reward" on the same
            // track, looping.
            _spineFXBack.setAnimation(0, "reward_start", 1, false, true);
            _spineFXBack.addAnimation(0, "reward", true, 0f);
            SoltaRa.instance.sound.playClip("Sound/vo/VO_125").onComplete(delegate
            {
                SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_21").onComplete(delegate
                {
                    // The third clip comes from getRandomRewardVO, so it can differ between runs;
                    // the front "ScreenBurst" effect starts only after it completes.
                    SoltaRa.instance.sound.playClip(SoltaRa.instance.getRandomRewardVO()).onComplete(delegate
                    {
                        _spineFXFront.visible = true;
                        _spineFXFront.scale = 0.4f;
                        _spineFXFront.setAnimation(0, "ScreenBurst", 1, false, true);
                    });
                });
            });
        });
    }

    public override void onScreenBurstComplete()
    {
        // The blueprint car is hidden and its position and all three rotations are copied to
        // completeVehicle, so the finished model appears at the same pose. Both effects are hidden
        // in the same pass.
        _blueprintVehicle.setAllVisible(false);
        _worldBlueprints.completeVehicle.pos.toPoint(_blueprintVehicle.pos);
        _worldBlueprints.completeVehicle.rotationX = _blueprintVehicle.rotationX;
        _worldBlueprints.completeVehicle.rotationY = _blueprintVehicle.rotationY;
        _worldBlueprints.completeVehicle.rotationZ = _blueprintVehicle.rotationZ;
        _worldBlueprints.completeVehicle.visible = true;
        _worldBlueprints.vehicleCompleteBG.visible = true;
        _worldBlueprints.startRewardBackgroundAnimation();
        _spineFXBack.visible = false;
        _spineFXFront.visible = false;
        _worldBlueprints.completeVehicle.enter();
        // The ending clip depends on rewardType. Once it finishes, the vehicle leaves and two
        // sound effects play in turn before setBlueprintComplete is invoked.
        SoltaRa.instance.sound.playClip(_getEndingVO(_worldBlueprints.rewardType)).onComplete(delegate
        {
            _worldBlueprints.completeVehicle.leave();
            SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_50").onComplete(delegate
            {
                SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_51").onComplete(_worldBlueprints.setBlueprintComplete);
            });
        });
    }

    private string _getEndingVO(int pType)
    {
        // Only 0 and 1 have their own clips; any other value, negative numbers included, falls to
        // the default clip.
        switch (pType)
        {
            case 0:
                return "Sound/vo/VO_129";
            case 1:
                return "Sound/vo/VO_131";
            default:
                return "Sound/vo/VO_130";
        }
    }

    // unique vo clips
    protected override string _getPartNameVO()
    {
        // Picks the clip for the current step. For ports 5 to 9 it returns the same path that
        // their intro plays, the four wheel ports share one clip, the chassis gets a "_b" variant
        // of its intro path, and any other port value falls back to the chassis intro path.
        switch (_steps[_currentStep].port)
        {
            case CHASSIS_SENDER.CHASSIS:
                return "Sound/vo/VO_109_b";
            
            case CHASSIS_SENDER.PORT_1:
            case CHASSIS_SENDER.PORT_2:
            case CHASSIS_SENDER.PORT_3:
            case CHASSIS_SENDER.PORT_4:
                return "Sound/vo/VO_113";
            
            case CHASSIS_SENDER.PORT_5:
                return "Sound/vo/VO_120";
            
            case CHASSIS_SENDER.PORT_6:
                return "Sound/vo/VO_117";
            
            case CHASSIS_SENDER.PORT_7:
                return "Sound/vo/VO_114";
            
            case CHASSIS_SENDER.PORT_8:
                return "Sound/vo/VO_122";
            
            case CHASSIS_SENDER.PORT_9:
                return "Sound/vo/VO_110";
            
            default:
                return "Sound/vo/VO_109";
        }
    }

    // unique
    protected override void _showWrongPiece(CHASSIS_SENDER pPort, CHASSIS_ITEM pType = CHASSIS_ITEM.NONE)
    {
        // Turns the car toward the side of the port that got a wrong piece, grouped the way the
        // intro yaws are: PORT_1 and PORT_3 right, PORT_2, 4, 5 and 7 left, PORT_6 and 8 back, and
        // PORT_9 ortho. An unlisted port skips the turn but still reaches the timer.
        switch (pPort)
        {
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

        // After 0.4s the wrong piece is suggested at pPort with pType and a trailing true; pPort
        // and pType are captured by the closure, so the call uses the values passed in, not the
        // step current when the timer ends.
        _world.getTweener().timer(0.4f).onComplete(delegate
        {
            _blueprintVehicle.suggestPiece(pPort, pType, true);
        });
    }
}
