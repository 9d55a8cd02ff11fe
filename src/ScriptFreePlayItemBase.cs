/*
 * Base for the per-tool free-play reactions. The constructor hooks the tool's animation-complete
 * event, schedules the subclass's randomly chosen success action with a 0.5 delay, plays the
 * success sound, pops the tool in and then calls _checkPosition. Subclasses supply the tool item,
 * the action and the animation handler, and they end through the shared helpers: sparkle, pop-out,
 * tray or hiding the object. While the script runs, chassis and tool-tray events are cached in
 * eventQueue. On completion the newest cached ATTACHED event whose device is still connected picks
 * the follow-up script.
 */
using UnityEngine;
using Spine;

public abstract class ScriptFreePlayItemBase : ScriptFreePlayBase
{
    /// <summary>
    /// _setupObjectAndToolForEnter picks one of these skins at random for the object spine.
    /// </summary>
    private readonly string[] _clueSkins = new string[] { "wood", "color" };

    protected ScriptFreePlayItemBase(WorldFreePlay pWorld) : base(pWorld)
    {
        _worldFreePlay.tool.animationComplete += _onToolAnimComplete;
        // _successAction is called here, inside the base constructor, before any subclass
        // constructor body has run, so subclass fields must be read inside the returned action and
        // not while it is chosen.
        SoltaRa.instance.timer.start(_getRandomAction(), 0.5f, string.Empty);
        SoltaRa.instance.sound.playClip(_soundSuccess(), 1f, true, false, false, 1f);

        // The subclass's x and y give a first position, but _checkPosition below moves the tool
        // again; the base version puts it at 0,0 at the same depth.
        _worldFreePlay.tool.pos.to(x, y, -1.1f);
        _worldFreePlay.tool.render();
        _worldFreePlay.tool.popIn(_toyItem(), true);

        _checkPosition();
    }

    /// <summary>
    /// Get-only virtual auto-properties return 0 unless overridden; they are read from the base
    /// constructor, so overrides must not rely on subclass constructor state.
    /// </summary>
    protected virtual float x { get; }
    protected virtual float y { get; }

    public override void dispose()
    {
        _worldFreePlay.tool.animationComplete -= _onToolAnimComplete;
        // Removing a handler that was never added is a no-op in C#, so this is correct even when
        // _popOut never ran.
        _worldFreePlay.tool.animationComplete -= _onPopOutComplete;
        base.dispose();
    }

    protected void _sparkleAtTool()
    {
        _worldFreePlay.sparkleAtTool();
        _worldFreePlay.workbenchTray.wiggleFrontTool();

        // The sparkle lasts as long as this clip; its completion stops it and hides the object
        // before ending.
        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_05", 1f, true, false, false, 1f).onComplete(() =>
        {
            _worldFreePlay.stopSparkling();
            _removeObjectEndScript();
        });
    }

    protected void _showToolAboveTray()
    {
        _worldFreePlay.showToolAboveTray(_toyItem());
    }

    protected void _putToolIntoTray()
    {
        _worldFreePlay.putToolIntoTray(_toyItem());
    }

    /// <summary>
    /// Ends at once without hiding objectSpine, unlike _removeObjectEndScript; it is used by
    /// actions that never showed the object.
    /// </summary>
    protected void _putToolIntoTrayAndEndScript()
    {
        _worldFreePlay.putToolIntoTray(_toyItem());
        _setScriptComplete();
    }

    protected abstract TOY_ITEM _toyItem();
    protected abstract System.Action _successAction();
    protected abstract void _onToolAnimComplete(TrackEntry e);

    protected void _setupObjectAndToolForEnter()
    {
        string randomClueSkin = SoltaRa.instance.random.getRandomObject<string>(_clueSkins);
        Debug.Log(randomClueSkin);
        _worldFreePlay.objectSpine.setSkin(randomClueSkin);

        randomClueSkin = null;

        // The object takes the tool's x and y but its own depth of -1, against the tool's -1.1.
        _worldFreePlay.objectSpine.pos.to(_worldFreePlay.tool.pos.x, _worldFreePlay.tool.pos.y, -1f);
        _worldFreePlay.objectSpine.visible = true;
        _worldFreePlay.showToolAboveTray(_toyItem());
    }

    protected void _popOut()
    {
        _worldFreePlay.tool.popOut(_toyItem(), true);
        // This handler fires on the next completed tool animation of any name and removes itself,
        // so it runs once per _popOut.
        _worldFreePlay.tool.animationComplete += _onPopOutComplete;
    }

    private void _onPopOutComplete(TrackEntry obj)
    {
        _worldFreePlay.tool.animationComplete -= _onPopOutComplete;
        _removeObjectEndScript();
    }

    /// <summary>
    /// Hides the object, then completes the script through the timer with a 0.1 delay rather than
    /// at once.
    /// </summary>
    protected void _removeObjectEndScript()
    {
        _worldFreePlay.objectSpine.visible = false;
        SoltaRa.instance.timer.start(_setScriptComplete, 0.1f, string.Empty);
    }

    protected virtual string _soundSuccess()
    {
        return "Sound/sfx/SFX_APP_04";
    }

    /// <summary>
    /// A null from _successAction falls back to a pop-out scheduled with a 1 delay, which then ends
    /// through _onPopOutComplete.
    /// </summary>
    private System.Action _getRandomAction()
    {
        System.Action action = _successAction();
        return action ?? (() =>
        {
            SoltaRa.instance.timer.start(_popOut, 1f, string.Empty);
        });
    }

    protected virtual void _checkPosition()
    {
        _worldFreePlay.tool.pos.to(0f, 0f, -1.1f);
        _worldFreePlay.tool.render();
    }

    /// <summary>
    /// Returns default for a null or empty array and the single element for a one-element array, in
    /// both cases leaving pLast unchanged. Otherwise it draws until the value differs from pLast
    /// and stores it. Example: with two members and pLast set to the first, every call returns the
    /// second, so two-action tools alternate.
    /// </summary>
    protected T _getRandomObject<T>(T[] pArray, ref T pLast)
    {
        if (pArray == null || pArray.Length < 1)
        {
            return default(T);
        }

        if (pArray.Length < 2)
        {
            return pArray[0];
        }

        T val;

        do
        {
            val = SoltaRa.instance.random.getRandomObject<T>(pArray);
        }
        while (val.Equals(pLast));

        pLast = val;

        return val;
    }

    /// <summary>
    /// Chassis events that arrive while the script runs are stored rather than handled, and they
    /// are replayed by _setScriptComplete; events after completion are dropped.
    /// </summary>
    protected override void _handleScriptStepChassisRecess(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue)
    {
        if (isComplete)
        {
            return;
        }

        _worldFreePlay.eventQueue.Add(new CachedEvent(pSender, pItem, pEvent));
    }

    protected override void _handleScriptStepToolTray(TOY_ITEM pItem, TOY_EVENT pEvent, float pValue)
    {
        if (isComplete)
        {
            return;
        }

        _worldFreePlay.eventQueue.Add(new CachedEvent(pItem, pEvent));
    }

    /// <summary>
    /// Queues the tooltray update before any follow-up script, so it runs first if the queue keeps
    /// order.
    /// </summary>
    protected override void _setScriptComplete()
    {
        _world.queueScript<ScriptFreePlayUpdateTooltray>();

        // Scans newest to oldest and acts only on the first ATTACHED event whose device is still
        // connected. Example: cached [HAMMER attached, DRILL attached] with the drill still
        // connected queues ScriptFreePlayDrill alone; if the drill is gone, the hammer is checked
        // next.
        for (int i = _worldFreePlay.eventQueue.Count - 1; i >= 0; i--)
        {
            if (_worldFreePlay.eventQueue[i].toyEvent == TOY_EVENT.ATTACHED)
            {
                if (_worldFreePlay.eventQueue[i].isToolEvent)
                {
                    // A tool that has been detached since its event was cached is skipped, so the
                    // scan goes on to older events.
                    if (!ToyManager.instance.isToolTagConnected(_worldFreePlay.eventQueue[i].toolItem))
                    {
                        continue;
                    }

                    switch (_worldFreePlay.eventQueue[i].toolItem)
                    {
                        case TOY_ITEM.DRILL:
                            _world.queueScript<ScriptFreePlayDrill>();
                            break;
                        case TOY_ITEM.HAMMER:
                            _world.queueScript<ScriptFreePlayHammer>();
                            break;
                        case TOY_ITEM.LEVEL:
                            _world.queueScript<ScriptFreePlayLevel>();
                            break;
                        case TOY_ITEM.MEASURING_TAPE:
                            _world.queueScript<ScriptFreePlayTape>();
                            break;
                        case TOY_ITEM.PLIERS:
                            _world.queueScript<ScriptFreePlayPliers>();
                            break;
                        case TOY_ITEM.SCREWDRIVER_FLAT:
                            _world.queueScript<ScriptFreePlayFlat>();
                            break;
                        case TOY_ITEM.SCREWDRIVER_PHILLIPS:
                            _world.queueScript<ScriptFreePlayPhilips>();
                            break;
                        case TOY_ITEM.WRENCH_CRESCENT:
                            _world.queueScript<ScriptFreePlayCrescent>();
                            break;
                        case TOY_ITEM.WRENCH_SOCKET:
                            _world.queueScript<ScriptFreePlaySocket>();
                            break;
                    }
                }
                else
                {
                    if (!ToyManager.instance.isChassisConnected)
                    {
                        continue;
                    }

                    // Events sent by the chassis itself need only the chassis connection; events
                    // from any other sender also need that item to be connected.
                    if (_worldFreePlay.eventQueue[i].chassisSender != CHASSIS_SENDER.CHASSIS)
                    {
                        if (!ToyManager.instance.isChassisItemConnected(_worldFreePlay.eventQueue[i].chassisItem, _worldFreePlay.eventQueue[i].chassisSender))
                        {
                            continue;
                        }
                    }

                    // The chassis event is stored and flagged for reuse, and the world moves to
                    // the chassis recess; the event is then handled there and not by a tool
                    // script.
                    _worldFreePlay.cachedEvent.set(_worldFreePlay.eventQueue[i].chassisSender, _worldFreePlay.eventQueue[i].chassisItem, _worldFreePlay.eventQueue[i].toyEvent);
                    _worldFreePlay.setShouldUseCachedEvent(true);
                    _worldFreePlay.moveToLocation(WorldFreePlay.WORKBENCH_LOCATION.CHASSIS_RECESS);
                    _setScriptQueueEvents();
                }

                // Reached after either branch, so an attached tool missing from the switch still
                // ends the scan without queuing anything.
                break;
            }
        }

        // Cleared in every case, so stale events never carry over into the next script.
        _worldFreePlay.eventQueue.Clear();

        base._setScriptComplete();
    }
}
