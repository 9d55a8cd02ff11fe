/*
 * Runs a list of callbacks one at a time, each after its own delay, driven by update(dt) from
 * outside. The first add into an empty list arms the timer, update invokes the current callback
 * when the timer runs out, and nothing further happens until the caller calls step(), which moves
 * to the next entry and arms its delay. After the last entry, the timer stays at or below zero and
 * the queue idles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CallbackQueue
{
    private float _progressTimer = 0;

    private int _progressIndex = 0;

    private List<Action> _callbacks;

    private List<float> _delays;

    /// <summary>
    /// Freezes the countdown without losing the remaining time.
    /// </summary>
    private bool _paused = false;

    public CallbackQueue()
    {
        _callbacks = new List<Action>();
        _delays = new List<float>();
    }

    public void dispose()
    {
        _callbacks = null;
        _delays = null;
    }

    public void add(float pDelay, Action pCallback)
    {
        _callbacks.Add(pCallback);
        _delays.Add(pDelay);

        // Only the add that makes the list non-empty arms the timer, so later adds just wait their
        // turn.
        if (_callbacks.Count == 1)
        {
            _setDelay(pDelay);
        }
    }

    public void clear()
    {
        _callbacks.Clear();
        _delays.Clear();

        _progressTimer = 0;
        _progressIndex = 0;
    }

    /// <summary>
    /// Once the timer reaches zero it is not reset, so each callback fires once and the queue waits
    /// for step().
    /// </summary>
    public void update(float dt)
    {
        // Only update if the timer is still active.
        if (!_paused && _progressTimer > 0)
        {
            _progressTimer -= dt;

            // If timer was past 0 after progress, invoke the current callback.
            if (_progressTimer <= 0)
            {
                _takeStep();
            }
        }
    }

    public void pause()
    {
        _paused = true;
    }

    public void unpause()
    {
        _paused = false;
    }

    private void _setDelay(float pDelay)
    {
        // 10 mS delay if pDelay is zero or negative.
        _progressTimer = pDelay <= 0 ? 0.01f : pDelay;
    }

    private void _takeStep()
    {
        _callbacks[_progressIndex].Invoke();
    }

    public void step()
    {
        // Past the end nothing is armed, so the queue stays idle until clear.
        _progressIndex++;
        if (_progressIndex < _callbacks.Count)
        {
            _setDelay(_delays[_progressIndex]);
        }
    }
}
