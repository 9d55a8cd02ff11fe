/*
 * Spine character for the pliers, built from its prefab with -1 passed to the Character base and
 * scale 0.5 by default; it adds no animation methods of its own.
 */
using UnityEngine;
using Spine;

public class PliersCharacter : Character
{
	public PliersCharacter( World pWorld, float pX, float pY, float pZ, float pScale = 0.5f ) : base( pWorld, -1, new ElementProp() {asset="Prefabs/Characters/PliersCharacter",id="PliersCharacter",x=pX,y=pY,z=pZ,scale=pScale})
	{
		
	}
	
	public override void dispose ()
	{
		base.dispose();
		_world = null;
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
