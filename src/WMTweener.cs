/*
 * Runs all tweens, keeping one WMTweenTracker per target object, matched by reference. update
 * advances each tracker until it reports completion, then disposes and drops it. tween creates the
 * definition, finds or makes the target's tracker and queues the definition on a named thread,
 * optionally clearing that thread first. timer reuses tween with no properties to get a plain
 * delay.
 */
using System.Collections.Generic;

public class WMTweener
{
    public delegate float EaseDelegate(float pStartVal, float pDiff, float pEl, float pDur);

    private List<WMTweenTracker> _targets;
    private int _uniqueTimer;
    private object _empty = new object();

    public WMTweener()
    {
        _targets = new List<WMTweenTracker>();
    }

    public void dispose()
    {
        foreach (WMTweenTracker iTarget in _targets)
        {
            iTarget.dispose();
        }
        _targets = null;
    }

    public void update(float dt)
    {
        int index = _targets.Count;
        // Walking backwards keeps the indices valid when a finished tracker is removed mid-loop.
        while (index-- > 0)
        {
            _targets[index].update(dt);
            if (_targets[index].isComplete)
            {
                _targets[index].dispose();
                _targets.RemoveAt(index);
            }
        }
    }

    public bool hasTween(object pTarget)
    {
        foreach (WMTweenTracker iTarget in _targets)
        {
            if (iTarget.target == pTarget)
            {
                return true;
            }
        }
        return false;
    }

    public WMTweenDef tween(object target, float duration, Dictionary<string, float> properties, bool overwrite = true, EASE ease = EASE.LINEAR, float delay = 0f, string thread = "")
    {
        WMTweenDef tweenDef = new WMTweenDef(target, duration, ease, delay, properties);
        foreach (WMTweenTracker iTarget in _targets)
        {
            if (iTarget.target == target)
            {
                // Overwrite clears only the named thread. Tweens in the target's other threads
                // keep running.
                if (overwrite)
                {
                    iTarget.clearTweens(thread);
                }
                iTarget.addTween(tweenDef, thread);
                return tweenDef;
            }
        }
        WMTweenTracker tracker = new WMTweenTracker(target);
        _targets.Add(tracker);
        tracker.addTween(tweenDef, thread);
        return tweenDef;
    }

    public void stop(object pTarget, string pThread = "def")
    {
        if (_targets == null)
        {
            return;
        }
        int index = _targets.Count;
        while (index-- > 0)
        {
            // Disposes the target's whole tracker, ending every thread on it.
            if (_targets[index].target == pTarget)
            {
                _targets[index].dispose();
                _targets.RemoveAt(index);
                return;
            }
        }
    }

    public void stopAllTweens()
    {
        while (_targets.Count > 0)
        {
            _targets[_targets.Count - 1].dispose();
            _targets.RemoveAt(_targets.Count - 1);
        }
    }

    public WMTweenDef timer(float pDuration, float pDelay = 0f)
    {
        // Each timer gets a unique thread, such as tim0 and then tim1, on the shared _empty
        // target, so timers run side by side instead of queuing. onComplete is attached to the
        // returned tween.
        return tween(_empty, pDuration, new Dictionary<string, float>(), true, EASE.IN_OUT, pDelay, "tim" + _uniqueTimer++);
    }
}
