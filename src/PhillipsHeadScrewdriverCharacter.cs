/*
 * Spine character for the Phillips screwdriver, made from its prefab with 1 passed to the
 * Character base and a 0.5 default scale. Entrances reset track 0 and chain a jump into a looping
 * idle, exits play a single jump animation, and the animation-end handler does nothing.
 */
using UnityEngine;
using Spine;

public class PhillipsHeadScrewdriverCharacter : Character
{
	public PhillipsHeadScrewdriverCharacter( World pWorld, float pX, float pY, float pZ, float pScale = 0.5f ) : base( pWorld, 1, new ElementProp() {asset="Prefabs/Characters/PhillipsheadCharacter",id="PhillipsheadCharacter",x=pX,y=pY,z=pZ,scale=pScale})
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
		// Idle loops on track 0 once the base idle behaviour has run.
		setAnimation( 0, "idle", 1, true, true );
	}
	
	public override void enterSide ()
	{		
		// Resetting track 0 first means queued animations from a previous sequence cannot follow
		// this jump.
		clearTrack(0);
		
		setAnimation( 0, "jump_in", 1, false, true );
		addAnimation( 0, "idle", true, 0 );
	}
	
	public override void enterBelow ()
	{
		clearTrack(0);
		
		// jump_up plays once, then idle loops.
		setAnimation( 0, "jump_up", 1, false, true );
		addAnimation( 0, "idle", true, 0 );
	}
	
	public override void enterBelowAndWave ()
	{
		clearTrack(0);
		
		setAnimation( 0, "jump_up", 1, false, true );
		// Sequence: jump up, a single idle, a single wave, then looping idle.
		addAnimation( 0, "idle", false, 0 );
		addAnimation( 0, "wave", false, 0 );
		addAnimation( 0, "idle", true, 0 );
	}
	
	public override void leaveSide ()
	{
		setAnimation( 0, "jump_out", 1, false, true );
	}
	
	public override void leaveBelow ()
	{
		// Plays jump_down once with nothing queued after it.
		setAnimation( 0, "jump_down", 1, false, true );
	}
	
	// PROTECTED
	
	protected override void _handleAnimationEnd ( Spine.TrackEntry t )
	{
		// No animation names are handled, so animation ends do nothing.
		switch( t.animation.name )
		{
		}
	}

}
