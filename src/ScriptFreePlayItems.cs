/*
 * Concrete free-play reactions for the crescent wrench, drill, flat screwdriver, hammer and level.
 * Each class draws an action from its private enum through _getRandomObject, which never repeats
 * the previous pick, and returns a closure that the base runs after its delay. Sparkle actions
 * play a voice line and then _sparkleAtTool. The drill's spin and still actions end through
 * _putToolIntoTrayAndEndScript. Scene actions show the object spine, play paired enter animations
 * with the main ones queued behind them and slide the tray off. _onToolAnimComplete then chains
 * main to exit to tray. Level times its exits from the voice clip, and Flat also waits on an extra
 * example element.
 */
using UnityEngine;
using System;
using Spine;

public class ScriptFreePlayCrescent : ScriptFreePlayItemBase
{
    private enum RANDOM_ACTION
    {
        CRESCENT_LOOK_SPARKLE,
        CRESCENT_RABBIT
    };

    /// <summary>
    /// Static, so the no-repeat rule holds across instances of this class; it starts at the first
    /// member, so when the list has two or more entries the first pick can never be that member.
    /// </summary>
    private static RANDOM_ACTION _lastAction;
    /// <summary>
    /// Holds the action last chosen by _successAction; the switch reads it right after it is set.
    /// </summary>
    private RANDOM_ACTION _action;

    public ScriptFreePlayCrescent(WorldFreePlay pWorld) : base(pWorld)
    {
    }

    /// <summary>
    /// Only the pop-in position; the base _checkPosition then moves the tool to 0,0.
    /// </summary>
    protected override float x { get { return 100f; } }
    protected override float y { get { return 90f; } }

    protected override TOY_ITEM _toyItem()
    {
        return TOY_ITEM.WRENCH_CRESCENT;
    }

    /// <summary>
    /// The default branch returns null only for a value outside the declared members, which makes
    /// the base fall back to a delayed pop-out.
    /// </summary>
    protected override System.Action _successAction()
    {
        _action = _getRandomObject<RANDOM_ACTION>(WMUtils.getEnumList<RANDOM_ACTION>(), ref _lastAction);
        switch (_action)
        {
            default: return null;
            case RANDOM_ACTION.CRESCENT_LOOK_SPARKLE:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_182", 1f, true, false, false, 1f).onComplete(_sparkleAtTool);
                };
            case RANDOM_ACTION.CRESCENT_RABBIT:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_016", 1f, true, false, false, 1f).onComplete(() =>
                    {
                        // Shows the object at the tool's position above the tray before the paired
                        // enter animations start.
                        _setupObjectAndToolForEnter();

                        _worldFreePlay.objectSpine.setAnimation(0, "rabbit_wrench_enter", 1f, false, true);
                        _worldFreePlay.tool.setAnimation(0, "wrench_rabbit_enter", 1f, false, true);
                        _worldFreePlay.workbenchTray.slideTrayOff();

                        // Queued on track 0 behind the enter animation; its completion in
                        // _onToolAnimComplete starts the exits.
                        _worldFreePlay.tool.addAnimation(0, "wrench_rabbit", false, 0f);
                        _worldFreePlay.objectSpine.addAnimation(0, "rabbit_wrench", false, 0f);
                    });
                };
        }
    }

    /// <summary>
    /// Enter animations and the sparkle action fall into the default branch. Only the main rabbit
    /// animation and its exit move the scene forward: main leads to tray on and exits, and the exit
    /// leads to sfx, tray, hiding the object and the end.
    /// </summary>
    protected override void _onToolAnimComplete(TrackEntry e)
    {
        switch (e.animation.name)
        {
            case "wrench_rabbit":
                _worldFreePlay.workbenchTray.slideTrayOn();
                _worldFreePlay.tool.setAnimation(0, "wrench_rabbit_exit", 1f, false, true);
                _worldFreePlay.objectSpine.setAnimation(0, "rabbit_wrench_exit", 1f, false, true);
                break;
            case "wrench_rabbit_exit":
                SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_05", 1f, true, false, false, 1f);
                _putToolIntoTray();
                _removeObjectEndScript();
                break;
            default:
                break;
        }
    }
}

public class ScriptFreePlayDrill : ScriptFreePlayItemBase
{
    /// <summary>
    /// The three spin actions differ only in their voice line, the boat, birdhouse and robot scenes
    /// share VO_172, and the two still actions just end after their voice line.
    /// </summary>
    private enum RANDOM_ACTION
    {
        DRILL_LOOK_SPARKLE,
        DRILL_SOUND_SPIN,
        DRILL_BOAT,
        DRILL_BIRDHOUSE,
        DRILL_ROBOT,
        DRILL_CHARGED_SPIN,
        DRILL_LOOK_STILL,
        DRILL_POWER_TOOL_STILL,
        DRILL_ELECTRICITY_SPIN
    };

    private static RANDOM_ACTION _lastAction;
    private RANDOM_ACTION _action;

    public ScriptFreePlayDrill(WorldFreePlay pWorld) : base(pWorld)
    {
    }

    protected override float x { get { return 100f; } }
    protected override float y { get { return 90f; } }

    protected override TOY_ITEM _toyItem()
    {
        return TOY_ITEM.DRILL;
    }

    protected override System.Action _successAction()
    {
        _action = _getRandomObject<RANDOM_ACTION>(WMUtils.getEnumList<RANDOM_ACTION>(), ref _lastAction);
        switch (_action)
        {
            default: return null;
            case RANDOM_ACTION.DRILL_LOOK_SPARKLE:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_170", 1f, true, false, false, 1f).onComplete(_sparkleAtTool);
                };
            case RANDOM_ACTION.DRILL_SOUND_SPIN:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_171", 1f, true, false, false, 1f).onComplete(() =>
                    {
                        _showToolAboveTray();
                        _worldFreePlay.tool.setAnimation(0, "drill_on", 1f, true, true);
                        // The spin lasts as long as this sound effect, and the clip's completion
                        // puts the tool away and ends the script.
                        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_15", 1f, true, false, false, 1f).onComplete(_putToolIntoTrayAndEndScript);
                    });
                };
            case RANDOM_ACTION.DRILL_BOAT:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_172", 1f, true, false, false, 1f).onComplete(() =>
                    {
                        _setupObjectAndToolForEnter();

                        _worldFreePlay.objectSpine.setAnimation(0, "boat_drill_enter", 1f, false, true);
                        _worldFreePlay.tool.setAnimation(0, "drill_boat_enter", 1f, false, true);
                        _worldFreePlay.workbenchTray.slideTrayOff();
                        
                        // Played without a callback; in the scenes the end comes from the exit
                        // animation, not from this sound.
                        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_15", 1f, true, false, false, 1f);

                        _worldFreePlay.tool.addAnimation(0, "drill_boat", false, 0f);
                        _worldFreePlay.objectSpine.addAnimation(0, "boat_drill", false, 0f);
                    });
                };
            case RANDOM_ACTION.DRILL_BIRDHOUSE:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_172", 1f, true, false, false, 1f).onComplete(() =>
                    {
                        _setupObjectAndToolForEnter();

                        _worldFreePlay.objectSpine.setAnimation(0, "birdhouse_drill_enter", 1f, false, true);
                        _worldFreePlay.tool.setAnimation(0, "drill_birdhouse_enter", 1f, false, true);
                        _worldFreePlay.workbenchTray.slideTrayOff();
                        
                        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_15", 1f, true, false, false, 1f);

                        _worldFreePlay.objectSpine.addAnimation(0, "birdhouse_drill", false, 0f);
                        _worldFreePlay.tool.addAnimation(0, "drill_birdhouse", false, 0f);
                    });
                };
            case RANDOM_ACTION.DRILL_ROBOT:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_172", 1f, true, false, false, 1f).onComplete(() =>
                    {
                        _setupObjectAndToolForEnter();

                        _worldFreePlay.objectSpine.setAnimation(0, "robot_drill_enter", 1f, false, true);
                        _worldFreePlay.tool.setAnimation(0, "drill_robot_enter", 1f, false, true);
                        _worldFreePlay.workbenchTray.slideTrayOff();
                        
                        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_15", 1f, true, false, false, 1f);
                        
                        _worldFreePlay.objectSpine.addAnimation(0, "robot_drill", false, 0f);
                        _worldFreePlay.tool.addAnimation(0, "drill_robot", false, 0f);
                    });
                };
            case RANDOM_ACTION.DRILL_CHARGED_SPIN:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_009", 1f, true, false, false, 1f).onComplete(() =>
                    {
                        _showToolAboveTray();
                        _worldFreePlay.tool.setAnimation(0, "drill_on", 1f, true, true);
                        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_15", 1f, true, false, false, 1f).onComplete(_putToolIntoTrayAndEndScript);
                    });
                };
            case RANDOM_ACTION.DRILL_LOOK_STILL:
                return () =>
                {
                    // No animation: the script ends as soon as the voice line finishes.
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_170", 1f, true, false, false, 1f).onComplete(_putToolIntoTrayAndEndScript);
                };
            case RANDOM_ACTION.DRILL_POWER_TOOL_STILL:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_172", 1f, true, false, false, 1f).onComplete(_putToolIntoTrayAndEndScript);
                };
            case RANDOM_ACTION.DRILL_ELECTRICITY_SPIN:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_173", 1f, true, false, false, 1f).onComplete(() =>
                    {
                        _showToolAboveTray();
                        _worldFreePlay.tool.setAnimation(0, "drill_on", 1f, true, true);
                        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_15", 1f, true, false, false, 1f).onComplete(_putToolIntoTrayAndEndScript);
                    });
                };
        }
    }

    /// <summary>
    /// Each main scene animation leads to its paired exits, and all three exits share the finishing
    /// step; the spin and still actions never reach these names.
    /// </summary>
    protected override void _onToolAnimComplete(TrackEntry e)
    {
        switch (e.animation.name)
        {
            case "drill_boat":
                _worldFreePlay.workbenchTray.slideTrayOn();
                _worldFreePlay.tool.setAnimation(0, "drill_boat_exit", 1f, false, true);
                _worldFreePlay.objectSpine.setAnimation(0, "boat_drill_exit", 1f, false, true);
                break;
            case "drill_birdhouse":
                _worldFreePlay.workbenchTray.slideTrayOn();
                _worldFreePlay.tool.setAnimation(0, "drill_birdhouse_exit", 1f, false, true);
                _worldFreePlay.objectSpine.setAnimation(0, "birdhouse_drill_exit", 1f, false, true);
                break;
            case "drill_robot":
                _worldFreePlay.workbenchTray.slideTrayOn();
                _worldFreePlay.tool.setAnimation(0, "drill_robot_exit", 1f, false, true);
                _worldFreePlay.objectSpine.setAnimation(0, "robot_drill_exit", 1f, false, true);
                break;
            case "drill_boat_exit":
            case "drill_birdhouse_exit":
            case "drill_robot_exit":
                _putToolIntoTray();
                _removeObjectEndScript();
                break;
        }
    }
}

public class ScriptFreePlayFlat : ScriptFreePlayItemBase
{
    private enum RANDOM_ACTION
    {
        FLAT_LOOK_SPARKLE,
        FLAT_TOOL_TRAY
    };

    private static RANDOM_ACTION _lastAction;
    private RANDOM_ACTION _action;

    /// <summary>
    /// The exit starts only after both the tool's "flat_toolbox" and the example's
    /// "flat_insert_screw" have finished, in either order; each handler sets its own flag and
    /// checks the other.
    /// </summary>
    private bool _exampleAnimIsComplete;
    private bool _toolAnimIsComplete;

    private SpineAnimatedElement _toolExample;

    public ScriptFreePlayFlat(WorldFreePlay pWorld) : base(pWorld)
    {
        // The example element is added behind the scene with scale 0, so it is invisible until the
        // bounce-in tween scales it up; it is placed left of centre by STAGE_CENTER_X / 1.5.
        _toolExample = _worldFreePlay.addElement<SpineAnimatedElement>(new SpineAnimatedElement(
            new ElementProp {
            asset = "Prefabs/Objects/ToolExample",
            x = -ConstantsApp.STAGE_CENTER_X / 1.5f,
            y = -60f,
            scale = 0f
        }), World.WORLD_POSITION.BACK);

        // Removed in dispose before base.dispose, and only then is the reference cleared.
        _toolExample.animationComplete += _onExampleAnimComplete;

        _exampleAnimIsComplete = false;
        _toolAnimIsComplete = false;
    }

    protected override float x { get { return 100f; } }
    protected override float y { get { return 90f; } }

    public override void dispose()
    {
        _toolExample.animationComplete -= _onExampleAnimComplete;

        base.dispose();

        _toolExample = null;
    }

    protected override TOY_ITEM _toyItem()
    {
        return TOY_ITEM.SCREWDRIVER_FLAT;
    }

    protected override System.Action _successAction()
    {
        _action = _getRandomObject<RANDOM_ACTION>(WMUtils.getEnumList<RANDOM_ACTION>(), ref _lastAction);
        switch (_action)
        {
            default: return null;
            case RANDOM_ACTION.FLAT_LOOK_SPARKLE:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_175", 1f, true, false, false, 1f).onComplete(_sparkleAtTool);
                };

            case RANDOM_ACTION.FLAT_TOOL_TRAY:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_012", 1f, true, false, false, 1f).onComplete(() =>
                    {
                        _setupObjectAndToolForEnter();

                        _worldFreePlay.objectSpine.setAnimation(0, "toolbox_flat_enter", 1f, false, true);
                        _worldFreePlay.tool.setAnimation(0, "flat_toolbox_enter", 1f, false, true);
                        _worldFreePlay.workbenchTray.slideTrayOff();

                        _worldFreePlay.objectSpine.addAnimation(0, "toolbox_flat", false, 0f);
                        _worldFreePlay.tool.addAnimation(0, "flat_toolbox", false, 0f);

                        // The speed argument is 0 here, and the tween's completion sets timeScale
                        // to 1, so the screw insertion plays only once the element has scaled in.
                        _toolExample.setAnimation(0, "flat_insert_screw", 0f, false, true);
                        WMTweenUtils.easeBounceIn(_toolExample, _worldFreePlay.getTweener(), true, 0f, 1f).onComplete(() =>
                        {
                            _toolExample.timeScale = 1f;
                        });
                        
                    });
                };
        }
    }

    /// <summary>
    /// Only the main toolbox animation and its exit are handled; the enter animation and the
    /// sparkle action fall through.
    /// </summary>
    protected override void _onToolAnimComplete(TrackEntry e)
    {
        switch (e.animation.name)
        {
            case "flat_toolbox":
                _toolAnimIsComplete = true;
                if (_exampleAnimIsComplete)
                {
                    _triggerLeave();
                }
                break;
            case "flat_toolbox_exit":
                _putToolIntoTray();
                _removeObjectEndScript();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Mirrors the tool handler: whichever of the two animations finishes second calls
    /// _triggerLeave.
    /// </summary>
    private void _onExampleAnimComplete(TrackEntry t)
    {
        switch (t.animation.name)
        {
            case "flat_insert_screw":
                _exampleAnimIsComplete = true;
                if (_toolAnimIsComplete)
                {
                    _triggerLeave();
                }

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns the tray, plays both exits and bounces the example element out; the tool exit's
    /// completion then ends the script.
    /// </summary>
    private void _triggerLeave()
    {
        _worldFreePlay.workbenchTray.slideTrayOn();
        _worldFreePlay.tool.setAnimation(0, "flat_toolbox_exit", 1f, false, true);
        _worldFreePlay.objectSpine.setAnimation(0, "toolbox_flat_exit", 1f, false, true);
        WMTweenUtils.easeBounceOut(_toolExample, _world.getTweener(), false, 0f, true);
    }
}

public class ScriptFreePlayHammer : ScriptFreePlayItemBase
{
    private enum RANDOM_ACTION
    {
        HAMMER_LOOK_SPARKLE,
        HAMMER_BIRDHOUSE
    };

    private static RANDOM_ACTION _lastAction;
    private RANDOM_ACTION _action;

    /// <summary>
    /// Assigned after the base constructor has chosen the action, which is safe because the array
    /// is read only when the closure runs.
    /// </summary>
    private string[] _hammerVOArr;

    public ScriptFreePlayHammer(WorldFreePlay pWorld) : base(pWorld)
    {
        _hammerVOArr = new string[] { "Sound/vo/VO_014", "Sound/vo/VO_180" };
    }

    protected override float x { get { return 100f; } }
    /// <summary>
    /// The pop-in height is 120 here, against 90 for the other tools.
    /// </summary>
    protected override float y { get { return 120f; } }

    public override void dispose()
    {
        base.dispose();

        _hammerVOArr = null;
    }

    protected override TOY_ITEM _toyItem()
    {
        return TOY_ITEM.HAMMER;
    }

    protected override System.Action _successAction()
    {
        _action = _getRandomObject<RANDOM_ACTION>(WMUtils.getEnumList<RANDOM_ACTION>(), ref _lastAction);
        switch (_action)
        {
            default: return null;
            case RANDOM_ACTION.HAMMER_LOOK_SPARKLE:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_179", 1f, true, false, false, 1f).onComplete(_sparkleAtTool);
                };
            case RANDOM_ACTION.HAMMER_BIRDHOUSE:
                return () =>
                {
                    // One of the two voice lines is picked at random each time the birdhouse
                    // action runs, with no repeat check.
                    SoltaRa.instance.sound.playClip(SoltaRa.instance.random.getRandomObject<string>(_hammerVOArr), 1f, true, false, false, 1f).onComplete(() =>
                    {
                        _setupObjectAndToolForEnter();

                        _worldFreePlay.objectSpine.setAnimation(0, "birdhouse_hammer_enter", 1f, false, true);
                        _worldFreePlay.tool.setAnimation(0, "hammer_birdhouse_enter", 1f, false, true);
                        _worldFreePlay.workbenchTray.slideTrayOff();

                        _worldFreePlay.objectSpine.addAnimation(0, "birdhouse_hammer", false, 0f);
                        _worldFreePlay.tool.addAnimation(0, "hammer_birdhouse", false, 0f);
                    });
                };
        }
    }

    /// <summary>
    /// Main birdhouse animation leads to tray on and both exits; the exit leads to tray and end;
    /// anything else is ignored.
    /// </summary>
    protected override void _onToolAnimComplete(TrackEntry e)
    {
        switch (e.animation.name)
        {
            case "hammer_birdhouse":
                _worldFreePlay.workbenchTray.slideTrayOn();
                _worldFreePlay.tool.setAnimation(0, "hammer_birdhouse_exit", 1f, false, true);
                _worldFreePlay.objectSpine.setAnimation(0, "birdhouse_hammer_exit", 1f, false, true);
                break;
            case "hammer_birdhouse_exit":
                _putToolIntoTray();
                _removeObjectEndScript();
                break;
            default:
                break;
        }
    }
}

public class ScriptFreePlayLevel : ScriptFreePlayItemBase
{
    private enum RANDOM_ACTION
    {
        LEVEL_LOOK_SPARKLE,
        LEVEL_PICTURE_FRAME,
        LEVEL_AXLE
    };

    private static RANDOM_ACTION _lastAction;
    private RANDOM_ACTION _action;

    /// <summary>
    /// Voice lines for both scenes, picked at random, with no repeat check, when the scene starts.
    /// </summary>
    private string[] _levelVOArr;

    public ScriptFreePlayLevel(WorldFreePlay pWorld) : base(pWorld)
    {
        _levelVOArr = new string[] { "Sound/vo/VO_018", "Sound/vo/VO_185" };
    }

    protected override float x { get { return 100f; } }
    protected override float y { get { return 90f; } }

    public override void dispose()
    {
        base.dispose();

        _levelVOArr = null;
    }

    protected override TOY_ITEM _toyItem()
    {
        return TOY_ITEM.LEVEL;
    }

    protected override System.Action _successAction()
    {
        _action = _getRandomObject<RANDOM_ACTION>(WMUtils.getEnumList<RANDOM_ACTION>(), ref _lastAction);
        switch (_action)
        {
            default: return null;
            case RANDOM_ACTION.LEVEL_LOOK_SPARKLE:
                return () =>
                {
                    SoltaRa.instance.sound.playClip("Sound/vo/VO_184", 1f, true, false, false, 1f).onComplete(_sparkleAtTool);
                };
            // Unlike the other tools, the scene starts at once with no leading voice line; the
            // voice line plays over it.
            case RANDOM_ACTION.LEVEL_AXLE:
                return () =>
                {
                    _setupObjectAndToolForEnter();

                    _worldFreePlay.objectSpine.setAnimation(0, "axle_level_enter", 1f, false, true);
                    _worldFreePlay.tool.setAnimation(0, "level_axle_enter", 1f, false, true);
                    _worldFreePlay.workbenchTray.slideTrayOff();

                    _worldFreePlay.objectSpine.addAnimation(0, "axle_level", false, 0f);
                    _worldFreePlay.tool.addAnimation(0, "level_axle", false, 0f);

                    // The exits are started by this clip's completion and not by the main
                    // animation, so the clip's length sets how long the scene lasts.
                    SoltaRa.instance.sound.playClip(SoltaRa.instance.random.getRandomObject<string>(_levelVOArr), 1f, true, false, false, 1f).onComplete(() =>
                    {
                        _worldFreePlay.workbenchTray.slideTrayOn();
                        _worldFreePlay.tool.setAnimation(0, "level_axle_exit", 1f, false, true);
                        _worldFreePlay.objectSpine.setAnimation(0, "axle_level_exit", 1f, false, true);
                    });
                };
            case RANDOM_ACTION.LEVEL_PICTURE_FRAME:
                return () =>
                {
                    _setupObjectAndToolForEnter();

                    _worldFreePlay.objectSpine.setAnimation(0, "frame_level_enter", 1f, false, true);
                    _worldFreePlay.tool.setAnimation(0, "level_frame_enter", 1f, false, true);
                    _worldFreePlay.workbenchTray.slideTrayOff();

                    _worldFreePlay.objectSpine.addAnimation(0, "frame_level", false, 0f);
                    _worldFreePlay.tool.addAnimation(0, "level_frame", false, 0f);

                    SoltaRa.instance.sound.playClip(SoltaRa.instance.random.getRandomObject<string>(_levelVOArr), 1f, true, false, false, 1f).onComplete(() =>
                    {
                        _worldFreePlay.workbenchTray.slideTrayOn();
                        _worldFreePlay.tool.setAnimation(0, "level_frame_exit", 1f, false, true);
                        _worldFreePlay.objectSpine.setAnimation(0, "frame_level_exit", 1f, false, true);
                    });
                };
        }
    }

    /// <summary>
    /// Only the exit animations are handled, because the voice clip, not "level_axle" or
    /// "level_frame", starts the exits.
    /// </summary>
    protected override void _onToolAnimComplete(TrackEntry e)
    {
        switch (e.animation.name)
        {
            case "level_axle_exit":
            case "level_frame_exit":
                SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_14", 1f, true, false, false, 1f);
                _putToolIntoTray();
                _removeObjectEndScript();
                break;
        }
    }
}
