/*
 * Completed race car that plays "Enter" and "Leave" whatever type number is passed, with idleBase
 * and leaveBase forwarding to those same calls. Default scale is 1.8 on each axis.
 */
using UnityEngine;

public class RaceCarComplete : VehicleComplete
{
	public RaceCarComplete( float x = 0, float y = 0, float z = 0, float rotX = 0, float rotY = 0, float rotZ = 0, 
	                          float scale = 1.8f, float scaleX = 1.8f, float scaleY = 1.8f, float scaleZ = 1.8f) 
		: base( new ElementProp()
                       {
		                   asset = "Prefabs/Models/RaceCar/car_complete", 
		                   x = x,
		                   y = y,
		                   z = z,
		                   rotX = rotX,
                           rotY = rotY,
                           rotZ = rotZ,
		                   scale = scale,
		                   scaleX = scaleX,
		                   scaleY = scaleY,
		                   scaleZ = scaleZ
		               } )
    {
		// AlwaysAnimate keeps the Animator updating while the car's renderers are off-screen, so
		// entries and exits keep progressing outside the view.
		animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
    }
	
	public override void dispose ()
	{
		base.dispose ();
	}
	
	public override void enter( int pType = 0 )
	{
		animate("Enter");
	}
	
	public override void leave( int pType = 0 )
	{
		animate("Leave");
	}
	
	public override void idleBase()
	{
		// The idle base replays the entry rather than a separate idle state.
		enter(0);
	}
	
	public override void leaveBase()
	{
		leave(0);
	}
}
