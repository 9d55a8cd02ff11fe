/*
 * Runs the nuts-and-bolts transition. Enter starts nuts_bolts_enter with a coin-drop sound, and
 * completing that animation switches to nuts_bolts_hold through _idle and notifies the screen.
 * Leave plays nuts_bolts_leave2, whose completion reports the leave finish.
 */
using UnityEngine;
using Spine;

public class NutsAndBoltsTransition : SpineTransition
{
    public NutsAndBoltsTransition(ScreenTransition pScreen)
        : base(pScreen, new ElementProp()
        {
            asset = "Prefabs/Transitions/NutsAndBoltsTransition",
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
        setAnimation(0, "nuts_bolts_enter", 1.0f, false, true);

        SoltaRa.instance.sound.playClip("Sound/sfx/coins_drop_chunky1_high", 1f, true, false, false, 1f);
    }

    public override void leave()
    {
        // The leave animation is nuts_bolts_leave2, and the name checked in
        // _handleAnimationComplete has to stay identical or the leave finish is never reported.
        setAnimation(0, "nuts_bolts_leave2", 1.0f, false, false);
    }

    protected override void _idle()
    {
        setAnimation(0, "nuts_bolts_hold", 1.0f, true, false);
    }

    protected override void _handleAnimationComplete(TrackEntry t)
    {
        base._handleAnimationComplete(t);

        switch(t.animation.name)
        {
            case "nuts_bolts_enter":
                _onTransitionEnterFinish();
            break;

            case "nuts_bolts_leave2":
                _onTransitionLeaveFinish();
            break;
        }
    }
}
