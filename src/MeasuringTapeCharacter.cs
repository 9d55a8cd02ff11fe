/*
 * Spine character for the measuring tape, loaded from its prefab with 1 passed to the Character
 * base and a default scale of 0.5. Each entrance clears track 0, plays a jump and then a looping
 * idle; the exits play a single jump animation. No animation end triggers any action.
 */
using UnityEngine;
using Spine;

public class MeasuringTapeCharacter : Character
{
	public MeasuringTapeCharacter( World pWorld, float pX, float pY, float pZ, float pScale = 0.5f ) : base( pWorld, 1, new ElementProp() {asset="Prefabs/Characters/MeasuringTapeCharacter",id="MeasuringTapeCharacter",x=pX,y=pY,z=pZ,scale=pScale})
	{
		
	}
	
	public override void dispose ()
	{
		base.dispose();
		_world = null;
	}
	
	// PUBLIC
	
	public override void idle ()
	{
		base.idle();
		// Looping idle on track 0, applied after the base idle runs.
		setAnimation( 0, "idle", 1, true, true );
	}
	
	public override void enterSide ()
	{		
		// Clearing drops anything left queued on track 0, so only the new jump-and-idle chain
		// plays.
		clearTrack(0);
		
		setAnimation( 0, "jump_in", 1, false, true );
		addAnimation( 0, "idle", true, 0 );
	}
	
	public override void enterBelow ()
	{
		clearTrack(0);
		
		setAnimation( 0, "jump_up", 1, false, true );
		addAnimation( 0, "idle", true, 0 );
	}
	
	public override void enterBelowAndWave ()
	{
		clearTrack(0);
		
		setAnimation( 0, "jump_up", 1, false, true );
		// Idle plays once between the jump and the wave, then the final idle loops.
		addAnimation( 0, "idle", false, 0 );
		addAnimation( 0, "wave", false, 0 );
		addAnimation( 0, "idle", true, 0 );
	}
	
	public override void leaveSide ()
	{
		// No follow-up is queued after the exit.
		setAnimation( 0, "jump_out", 1, false, true );
	}
	
	public override void leaveBelow ()
	{
		setAnimation( 0, "jump_down", 1, false, true );
	}
	
	// PROTECTED
	
	protected override void _handleAnimationEnd ( Spine.TrackEntry t )
	{
		// Empty switch: ending animations are ignored.
		switch( t.animation.name )
		{
		}
	}

}
