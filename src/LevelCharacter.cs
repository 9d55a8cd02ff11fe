/*
 * Spine character for the level tool, built from its prefab with -1 passed to the Character base
 * and a default scale of 0.5. Entrances clear track 0 and queue a looping idle after the jump.
 * Exits play a single jump animation, and the animation-end handler does nothing.
 */
using UnityEngine;
using Spine;

public class LevelCharacter : Character
{
	public LevelCharacter( World pWorld, float pX, float pY, float pZ, float pScale = 0.5f ) : base( pWorld, -1, new ElementProp() {asset="Prefabs/Characters/LevelCharacter",id="LevelCharacter",x=pX,y=pY,z=pZ,scale=pScale})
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
		// The looping idle is set after the base idle behaviour has run.
		setAnimation( 0, "idle", 1, true, true );
	}
	
	public override void enterSide ()
	{		
		// Clearing first drops animations still queued on track 0 from an earlier sequence, so
		// they can't play after the new jump.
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
		// Track 0 plays jump up, one idle, one wave, then loops idle.
		addAnimation( 0, "idle", false, 0 );
		addAnimation( 0, "wave", false, 0 );
		addAnimation( 0, "idle", true, 0 );
	}
	
	public override void leaveSide ()
	{
		// Unlike the entrances, nothing is queued after the exit.
		setAnimation( 0, "jump_out", 1, false, true );
	}
	
	public override void leaveBelow ()
	{
		setAnimation( 0, "jump_down", 1, false, true );
	}
	
	// PROTECTED
	
	protected override void _handleAnimationEnd ( Spine.TrackEntry t )
	{
		// Empty switch: no animation end triggers anything.
		switch( t.animation.name )
		{
		}
	}

}
