/*
 * Base class for Spine-animated screen transitions, holding the owning ScreenTransition.
 * Subclasses start animations in enter and leave, and call the two finish helpers when those
 * animations complete so the screen is told.
 */
using UnityEngine;
using Spine;

public abstract class SpineTransition : SpineAnimatedElement 
{
	protected ScreenTransition _screen;
	
	public SpineTransition(ScreenTransition pScreen, ElementProp pProp) : base(pProp)
	{
		_screen = pScreen;
    }

    public override void dispose()
    {
        base.dispose();
        _screen = null;
    }

    public virtual void enter()
    {
    }

    public virtual void leave()
    {
    }

    protected virtual void _idle()
    {
    }

    /// <summary>
    /// Runs _idle before notifying the screen, so any hold animation has started by the time the
    /// screen reacts.
    /// </summary>
    protected void _onTransitionEnterFinish()
    {
        _idle();
        _screen.onTransitionEnterComplete();
    }

    protected void _onTransitionLeaveFinish()
    {
        _screen.onTransitionLeaveComplete();
    }
}
