/*
 * Base for complete vehicle models: the entry, exit and idle hooks do nothing unless a subclass
 * overrides them, while reset and setRotation act directly on the shared Animator and rotation.
 */
using UnityEngine;

public abstract class VehicleComplete : AnimatedElement
{
	protected VehicleComplete( ElementProp pProp ) : base( pProp )
	{
	}
	
	public override void dispose ()
	{
		base.dispose ();
	}
	
	// PUBLIC
	
	public virtual void idleBase()
	{
	}
	
	public virtual void leaveBase()
	{
	}
	
	public virtual void enter( int pType = 0 )
	{
	}
	
	public virtual void leave( int pType = 0 )
	{
	}
	
	public void reset()
	{
		// Jumps the Animator straight to the "Wait" state.
		_animator.Play("Wait");
	}
	
	public void setRotation( float pX, float pY, float pZ ) 
	{
		rotationX = pX;
		rotationY = pY;
		rotationZ = pZ;
	}
}
