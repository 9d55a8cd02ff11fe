/*
 * Hammer character with facing 1 that plays its prefab's clips on track 0 for idle, side or below
 * entries, a waving entry and two exits. Unlike the other tool characters, it keeps the inherited
 * _handleAnimationEnd, and its idle clears the track before it starts.
 */
using UnityEngine;
using Spine;

public class HammerCharacter : Character 
{
    public HammerCharacter(World pWorld, float pX, float pY, float pZ, float pScale = 0.5f) : base(pWorld, 1, new ElementProp() {asset="Prefabs/Characters/HammerCharacter", id="HammerCharacter", x=pX, y=pY, z=pZ, scale=pScale})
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
        // Clearing first drops anything left queued on track 0 before the looping idle is set.
        clearTrack(0);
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
}
