/*
 * Drives the dirt screen-transition animation. Enter and leave start Spine animations on track 0.
 * When one of them completes, the override matches its name and reports back through the base
 * helpers; the enter path first switches to the hold animation through _idle.
 */
using UnityEngine;
using Spine;

public class DirtTransition : SpineTransition
{
    public DirtTransition(ScreenTransition pScreen)
        : base(pScreen, new ElementProp()
        {
            asset = "Prefabs/Transitions/DirtTransition",
            x = 0f,
            y = 0f,
            z = 0f,
            scale = 1f,
        })
    {
    }

    public override void dispose()
    {
        base.dispose();
    }

    public override void enter()
    {
        setAnimation(0, "dirt_enter", 1.0f, false, true);
    }

    public override void leave()
    {
        setAnimation(0, "dirt_leave", 1.0f, false, false);
    }

    protected override void _idle()
    {
        setAnimation(0, "dirt_hold", 1.0f, true, false);
    }

    protected override void _handleAnimationComplete(TrackEntry t)
    {
        base._handleAnimationComplete(t);

        // Only the enter and leave names act here. Completion of dirt_hold or any other animation
        // falls through the switch with no effect.
        switch(t.animation.name)
        {
            case "dirt_enter":
                _onTransitionEnterFinish();
            break;

            case "dirt_leave":
                _onTransitionLeaveFinish();
            break;
        }
    }
}
