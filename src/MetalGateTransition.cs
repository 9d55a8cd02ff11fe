/*
 * Follows the same gate_in / gate_out flow with the same gate sound as the horizontal gate. The
 * difference is that the Spine asset is placed at x -20, y 290 instead of the origin. Completing
 * gate_in reports the enter finish, and completing gate_out reports the leave finish.
 */
using UnityEngine;
using Spine;

public class MetalGateTransition : SpineTransition
{
    public MetalGateTransition(ScreenTransition pScreen)
        : base(pScreen, new ElementProp()
        {
            asset = "Prefabs/Transitions/MetalGateTransition",
            x = -20f,
            y = 290f,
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
    /// There is nothing to play between enter and leave, so the enter finish goes straight to the
    /// screen callback.
    /// </summary>
    protected override void _idle()
    {
    }

    protected override void _handleAnimationComplete(TrackEntry t)
    {
        base._handleAnimationComplete(t);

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
