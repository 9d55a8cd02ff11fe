/*
 * Plays a horizontal gate transition at .55 scale. Enter starts gate_in together with the gate
 * sound, and leave starts gate_out. Completing either animation reports the enter or leave finish
 * to the owning transition screen.
 */
using UnityEngine;
using Spine;

public class HorizontalGateTransition : SpineTransition
{
    public HorizontalGateTransition(ScreenTransition pScreen)
        : base(pScreen, new ElementProp()
        {
            asset = "Prefabs/Transitions/HorizontalGateTransition",
            x = 0f,
            y = 0f,
            z = 0f,
            scale = .55f,
        })
    {
    }

    public override void dispose()
    {
        base.dispose();
    }

    public override void enter()
    {
        setAnimation(0, "gate_in", 1.0f, false, true);

        SoltaRa.instance.sound.playClip("Sound/sfx/gate_transition", .6f, true, false, false, 1f);
    }

    public override void leave()
    {
        setAnimation(0, "gate_out", 1.0f, false, false);
    }

    /// <summary>
    /// Left empty, so finishing gate_in notifies the screen without starting any further animation.
    /// </summary>
    protected override void _idle()
    {
    }

    protected override void _handleAnimationComplete(TrackEntry t)
    {
        base._handleAnimationComplete(t);

        // The cases must match the strings passed in enter and leave; any other animation name is
        // ignored.
        switch(t.animation.name)
        {
            case "gate_in":
                _onTransitionEnterFinish();
            break;

            case "gate_out":
                _onTransitionLeaveFinish();
            break;
        }
    }
}
