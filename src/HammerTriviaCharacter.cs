/*
 * Hammer host for trivia scenes. It stays hidden until jumpIn and reports back through one stored
 * callback when its jump_in or jump_out clip completes. The callback is cleared after one use, and
 * completing jump_out also hides the hammer again. When any other clip completes, a pending
 * callback is left untouched.
 */
using System;
using Spine;
using UnityEngine;

public class HammerTriviaCharacter : SpineAnimatedElement
{
    /// <summary>
    /// Holds at most one pending callback. jumpIn or jumpOut overwrite it, so an earlier callback
    /// is dropped without being called.
    /// </summary>
    private Action _callback;
    
    public HammerTriviaCharacter(float x = 0, float y = 0, float z = 0, float scale = 0, float scaleX = 0, float scaleY = 0, float scaleZ = 0) : base(new ElementProp() {asset="Prefabs/Characters/HammerCharacter", id="HammerCharacter", x = x, y = y, z = z, scale = scale, scaleX = scaleX, scaleY = scaleY, scaleZ = scaleZ})
    {
        visible = false;
    }
    
    override public void dispose()
    {
        _callback = null;
        base.dispose();
    }
    
    protected override void _handleAnimationComplete(TrackEntry t)
    {
        Debug.Log("[HammerTriviaCharacter](_handleAnimationComplete) " + t.animation.name);
        switch (t.animation.name)
        {
            case "jump_in":
                if (_callback != null)
                {
                    _callback();
                    _callback = null;
                }
                break;
            case "jump_out":
                if (_callback != null)
                {
                    _callback();
                    _callback = null;
                }
                visible = false;
                break;
        }
    }
    
    public void jumpIn(Action pCallback = null)
    {
        _callback = pCallback;
        visible = true;
        setAnimation(0, "jump_in", 1f, false, true);
    }
    
    public void jumpOut(Action pCallback = null)
    {
        _callback = pCallback;
        setAnimation(0, "jump_out", 1f, false, true);
    }
    
    public void clearCallback()
    {
        _callback = null;
    }
}
