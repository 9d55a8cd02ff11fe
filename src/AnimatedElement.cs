/*
 * Wraps an element whose hierarchy contains an Animator, so callers can play, stop and re-speed
 * animations through chained calls that each return the same instance. The constructor takes the
 * first Animator and first AnimationListener found under the root. When a listener exists, its
 * completion callback goes to _animationEvent, which runs the subclass hook _onAnimationEvent
 * before raising eventDelegate. dispose drops the animator and all subscribers before calling the
 * base.
 */
using System;
using UnityEngine;

public class AnimatedElement : Element
{
    protected Animator _animator;
    
    private AnimationListener _animListener;

    private string _currentAnimation = string.Empty;
    
    public event Action eventDelegate;
    
    public AnimatedElement(ElementProp pProp) : base (pProp)
    {
        // This can be null when the prefab has no Animator; animate and stopAnimation test for
        // that.
        _animator = _root.GetComponentInChildren<Animator>();

        _animListener = _root.GetComponentInChildren<AnimationListener>();
        if (_animListener != null)
        {
            _animListener.listener += _animationEvent;
        }
    }

    public override void dispose()
    {
        _animator = null;
        eventDelegate = null;
        base.dispose();
    }

    public Animator animator
    {
        get { return _animator; }
    }

    public string currentAnimation
    {
        get { return _currentAnimation; }
    }
    
    /*
     * Setter that let's the user set sorting layer for a spriter object instance.
     */

    public AnimatedElement setSpriterSortingLayer(int pLayer)
    {
        // Passing true includes inactive children, so parts that are currently hidden get the same
        // layer.
        foreach (SpriteRenderer rend in _root.GetComponentsInChildren<SpriteRenderer>(true))
        {
            rend.sortingLayerID = pLayer;
        }

        return this;
    }
    
    public AnimatedElement setSpriterSortingLayer(string pLayer)
    {
        foreach (SpriteRenderer rend in _root.GetComponentsInChildren<SpriteRenderer>(true))
        {
            rend.sortingLayerName = pLayer;
        }

        return this;
    }

    /*
     * This makes the custom animation play on this object instance.
     */
    
    public virtual AnimatedElement animate(string pAnim)
    {
        // An empty name or a missing animator leaves everything unchanged, so currentAnimation
        // keeps the previous name.
        if (pAnim == string.Empty || _animator == null) return this;

        _currentAnimation = pAnim;
        
        // Re-enabling undoes stopAnimation; Play then restarts the state on layer 0 from
        // normalized time 0.
        _animator.enabled = true;
        _animator.Play(pAnim, 0, 0f);
        

        return this;
    }

    public AnimatedElement stopAnimation()
    {
        if (_animator != null)
        {
            _animator.enabled = false;
        }

        return this;
    }

    /*
    * Sets the speed of the animation - higher value makes it play faster, slower value slower.
    */
    
    public virtual AnimatedElement setAnimationSpeed(float pSpeed)
    {
        // Scales playback rate, for example 2 doubles it and 0.5 halves it.
        _animator.speed = pSpeed;

        return this;
    }

    private void _animationEvent()
    {
        // The subclass hook runs before external subscribers are notified.
        _onAnimationEvent();

        if (eventDelegate != null)
        {
            eventDelegate();
        }
    }
    
    

    protected virtual void _onAnimationEvent()
    {
        
    }
}
