/*
 * Flathead screwdriver character, loaded from the FlatheadCharacter prefab with facing 1, that
 * maps idle, entry and leave hooks onto track-0 clips. Entries clear the track, play a jump clip
 * once and add a looping idle. The wave variant adds one idle and one wave before that loop, and
 * the leaves set a single jump-out clip.
 */
using UnityEngine;
using Spine;

public class FlatheadScrewdriverCharacter : Character 
{
    public FlatheadScrewdriverCharacter(World pWorld, float pX, float pY, float pZ, float pScale = 0.5f) : base(pWorld, 1, new ElementProp() {asset="Prefabs/Characters/FlatheadCharacter", id="FlatheadCharacter", x=pX, y=pY, z=pZ, scale=pScale})
    {
    }
    
    override public void dispose()
    {
        base.dispose();
        _world = null;
        
    }

    override public void idle()
    {
        base.idle();
        setAnimation(0, "idle", 1, true);
    }
    
    override public void enterSide()
    {
        clearTrack(0);
        setAnimation(0, "jump_in", 1, false);
        addAnimation(0, "idle", true, 0);
    }
    
    override public void enterBelow()
    {
        clearTrack(0);
        setAnimation(0, "jump_up", 1, false);
        addAnimation(0, "idle", true, 0);
    }

    override public void enterBelowAndWave()
    {
        clearTrack(0);
        setAnimation(0, "jump_up", 1, false);
        addAnimation(0, "idle", false, 0);
        addAnimation(0, "wave", false, 0);
        addAnimation(0, "idle", true, 0);
    }

    override public void leaveSide()
    {
        setAnimation(0, "jump_out", 1, false);
    }

    override public void leaveBelow()
    {
        setAnimation(0, "jump_down", 1, false);
    }

    /// <summary>
    /// Overridden as empty without calling base, so no inherited handling runs when an animation
    /// ends.
    /// </summary>
    protected override void _handleAnimationEnd(TrackEntry t)
    {
    }
}
