/*
 * Tracks every tween on one target, grouped into named threads that each run as a queue. Only the
 * first tween in a thread advances. When it completes, it is disposed and the next one starts in
 * the same frame. Threads are removed once they are empty or cleared, and the tracker marks itself
 * complete when no threads remain. The two static lists are scratch buffers shared by all
 * trackers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal class WMTweenTracker
{
    static private List<string> _tweenRemoval = new List<string>();
    static private List<string> _tweenUpdate = new List<string>();

    private object _target;
    private Dictionary<string, List<WMTweenDef>> _tweens;
    private int _threadCount;
    private bool _isComplete;

    public WMTweenTracker(object pTarget)
    {
        _target = pTarget;
        _tweens = new Dictionary<string, List<WMTweenDef>>();
        _threadCount = 0;
        _isComplete = false;
    }

    public void dispose()
    {
        clearAllTweens();
        _target = null;
        _tweens = null;
    }

    public void update(float dt)
    {
        // Keys are copied first because clearTweens and _runRemoval can delete threads from
        // _tweens while the threads are being updated.
        foreach (string iThread in _tweens.Keys)
        {
            _tweenUpdate.Add(iThread);
        }
        while (_tweenUpdate.Count > 0)
        {
            _updateThread(dt, _tweenUpdate[0]);
            if (_tweenUpdate.Count > 0)
            {
                _tweenUpdate.RemoveAt(0);
            }
            else
            {
                UnityEngine.Debug.Log("TWEEN UPDATE COUNT IS 0 FOR SOME REASON!");
            }
        }
        _runRemoval();
        if (_threadCount < 1)
        {
            _isComplete = true;
        }
    }

    private void _updateThread(float dt, string pThread)
    {
        if (!_tweens.ContainsKey(pThread))
        {
            return;
        }
        if (_tweens[pThread].Count < 1)
        {
            _tweenRemoval.Add(pThread);
            return;
        }
        WMTweenDef iTween = _tweens[pThread][0];
        iTween.update(dt);
        // The tween's completion handler can clear or replace this thread, so the head is checked
        // again before it is treated as finished.
        if (!_tweens.ContainsKey(pThread) || _tweens[pThread].Count < 1 || _tweens[pThread][0] != iTween)
        {
            return;
        }
        if (_tweens[pThread][0].isComplete)
        {
            _tweens[pThread][0].dispose();
            _tweens[pThread].RemoveAt(0);
            // Recursing with the same dt starts the next queued tween at once. If the thread is
            // now empty, that call queues it for removal.
            _updateThread(dt, pThread);
        }
    }

    //GET/SET ////////////////////////////////////

    public object target
    {
        get
        {
            return _target;
        }
    }

    public bool isComplete
    {
        get
        {
            return _isComplete;
        }
        set
        {
            _isComplete = value;
        }
    }

    //REMOVE TWEENS /////////////////////////////

    private void clearAllTweens()
    {
        foreach (string iThread in _tweens.Keys)
        {
            _tweenUpdate.Add(iThread);
        }
        while (_tweenUpdate.Count > 0)
        {
            clearTweens(_tweenUpdate[0]);
            _tweenUpdate.RemoveAt(0);
        }
    }

    public void clearTweens(string pThread)
    {
        if (!_tweens.ContainsKey(pThread))
        {
            return;
        }
        while (_tweens[pThread].Count > 0)
        {
            _tweens[pThread][0].dispose();
            _tweens[pThread].RemoveAt(0);
        }
        _tweenRemoval.Add(pThread);
        _runRemoval();
    }

    private void _runRemoval()
    {
        while (_tweenRemoval.Count > 0)
        {
            _tweens.Remove(_tweenRemoval[0]);
            _tweenRemoval.RemoveAt(0);
            // Each removed thread lowers _threadCount, which update uses to mark the tracker
            // complete.
            _threadCount--;
        }
    }

    //ADD TWEENS ///////////////////////////////

    public void addTween(WMTweenDef pDef, string pThread)
    {
        // A new thread name raises _threadCount. Later tweens on the same name queue behind the
        // existing ones.
        if (!_tweens.ContainsKey(pThread))
        {
            _threadCount++;
            _tweens[pThread] = new List<WMTweenDef>();
        }
        _tweens[pThread].Add(pDef);
    }
}
