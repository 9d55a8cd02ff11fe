/*
 * Describes one timed tween of named float properties on a target object, together with its delay,
 * easing and completion callback. The constructor turns each property name into a PropertyTween
 * through reflection. update counts down the delay, reads start values once it ends and eases
 * every property toward its destination. When progress reaches the duration, it snaps the
 * properties to their destinations, runs the handler and sets isComplete. The fluent methods
 * return the same instance so settings can be chained after creation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public class WMTweenDef
{
    private PropertyTween[] _properties;
    private WMTweener.EaseDelegate _easeFunction;
    private Action _completionHandler;
    private bool _started;
    private float _duration;
    private float _delay;
    private bool _isComplete;
    private float _progress;
    private object _target;

    public WMTweenDef(object pTarget, float pDur, EASE pEase, float pDelay, Dictionary<string, float> pProperties)
    {
        PropertyInfo[] properties = pTarget.GetType().GetProperties();
        List<PropertyTween> tweens = new List<PropertyTween>();
        _target = pTarget;
        // Only public properties whose names match a key exactly are tweened. Each must have a
        // float getter and setter or CreateDelegate throws. Names with no match are logged and
        // skipped.
        foreach (string property in pProperties.Keys)
        {
            bool exists = false;
            foreach (PropertyInfo info in properties)
            {
                if (info.Name == property)
                {
                    exists = true;
                    tweens.Add(new PropertyTween(pProperties[property], (PropertyTween.GetterDelegate)System.Delegate.CreateDelegate(typeof(PropertyTween.GetterDelegate), pTarget, info.GetGetMethod()), (PropertyTween.SetterDelegate)System.Delegate.CreateDelegate(typeof(PropertyTween.SetterDelegate), pTarget, info.GetSetMethod())));
                }
            }
            if (!exists)
            {
                UnityEngine.Debug.Log("[WMTweenDef] (new) Can't find property '" + property + "' on object '" + pTarget.ToString() + "'");
            }
        }
        _properties = tweens.ToArray();
        tweens = null;
        properties = null;
        _duration = pDur;
        _delay = pDelay;
        _easeFunction = PennerManager.getEaseMethod(pEase);
        _isComplete = false;
        _completionHandler = null;
        _progress = 0f;
        _started = false;
    }

    public void dispose()
    {
        foreach (PropertyTween iProp in _properties)
        {
            iProp.dispose();
        }
        _properties = null;
        _easeFunction = null;
        _completionHandler = null;
    }

    private void _start()
    {
        _isComplete = false;
        _started = true;
        foreach (PropertyTween iProp in _properties)
        {
            iProp.setOrigin();
        }
    }

    public void update(float dt)
    {
        if (_delay > 0)
        {
            // The frame that ends the delay still counts in full. With 0.1 left and dt 0.25, the
            // delay goes to -0.15 and progress then gains the whole 0.25.
            _delay = _delay - dt;
            if (_delay > 0)
            {
                return;
            }
        }
        if (_target == null)
        {
            _isComplete = true;
            return;
        }
        // Start values are read here, after the delay, so a tween queued behind another begins
        // from wherever the earlier one left the property.
        if (!_started)
        {
            _start();
        }
        _progress = _progress + dt;
        if (_progress > _duration)
        {
            _progress = _duration;
        }
        // A duration of zero or less completes on the first active update.
        if (_progress >= _duration)
        {
            foreach (PropertyTween iProp in _properties)
            {
                iProp.applyDest();
            }
            if (_completionHandler != null)
            {
                _completionHandler();
            }
            _isComplete = true;
        }
        else
        {
            foreach (PropertyTween iProp in _properties)
            {
                iProp.update(_easeFunction, _progress, _duration);
            }
        }
    }

    //GET/SET /////////////////////////////////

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

    //FLUENT //////////////////////////////////

    public WMTweenDef delay(float pDelay)
    {
        // Replaces the remaining delay, so it has effect only before the countdown has run out.
        _delay = pDelay;
        return this;
    }

    public WMTweenDef ease(EASE pEase)
    {
        _easeFunction = PennerManager.getEaseMethod(pEase);
        return this;
    }

    public WMTweenDef onComplete(Action pFunction)
    {
        _completionHandler = pFunction;
        return this;
    }
}
