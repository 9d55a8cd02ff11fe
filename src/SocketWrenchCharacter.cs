/*
 * Spine character for the socket wrench, loaded from its prefab with -1 passed to the Character
 * base and a 0.5 default scale. Entrances clear track 0 and go from a jump into a looping idle.
 * leaveBelow plays a single jump down while leaveSide does nothing, and animation ends are
 * ignored.
 */
using UnityEngine;
using Spine;

public class SocketWrenchCharacter : Character
{
	public SocketWrenchCharacter( World pWorld, float pX, float pY, float pZ, float pScale = 0.5f ) : base( pWorld, -1, new ElementProp() {asset="Prefabs/Characters/SocketWrenchCharacter",id="SocketWrenchCharacter",x=pX,y=pY,z=pZ,scale=pScale})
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
		// Looping idle on track 0 after the base idle.
		setAnimation( 0, "idle", 1, true, true );
	}
	
	public override void enterSide ()
	{		
		// Clearing first stops leftover queued animations from playing after the new entrance.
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
		// Idle plays once before the wave, and the last idle loops.
		addAnimation( 0, "idle", false, 0 );
		addAnimation( 0, "wave", false, 0 );
		addAnimation( 0, "idle", true, 0 );
	}
	
	/// <summary>
	/// Empty override, so a side exit plays no animation for this character.
	/// </summary>
	public override void leaveSide ()
	{
	}
	
	public override void leaveBelow ()
	{
		setAnimation( 0, "jump_down", 1, false, true );
	}
	
	// PROTECTED
	
	protected override void _handleAnimationEnd ( Spine.TrackEntry t )
	{
		// No case is handled, so an ending animation triggers nothing.
		switch( t.animation.name )
		{
		}
	}

}
