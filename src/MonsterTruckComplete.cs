/*
 * Completed monster truck driven through Animator parameters rather than named animate calls.
 * enter writes the entry type to an integer parameter, leave and leaveBase set a boolean flag, and
 * idleBase clears that flag and plays the idle base state directly. Default scale is 1 on every
 * axis.
 */
using UnityEngine;

public class MonsterTruckComplete : VehicleComplete
{
	public MonsterTruckComplete( float x = 0, float y = 0, float z = 0, float rotX = 0, float rotY = 0, float rotZ = 0, 
	                          float scale = 1, float scaleX = 1, float scaleY = 1, float scaleZ = 1)
		: base( new ElementProp()
                       {
		                   asset = "Prefabs/Models/Truck/Truck_complete", 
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
    }
	
	// PUBLIC
	
	public override void enter( int pType = 0 )
	{
		// The entry number goes straight to the Animator, so its controller decides what each
		// value does.
		_animator.SetInteger("EntryType", pType);
	}
	
	public override void leave( int pType = 0 )
	{
		// pType is ignored; every exit only raises the flag.
		_animator.SetBool("ShouldLeave", true);
	}
	
	public override void idleBase()
	{
		// Clearing the flag first keeps an earlier leave request from staying set while idling.
		_animator.SetBool("ShouldLeave", false);
		_animator.Play("Idle_Base");
	}
	
	public override void leaveBase()
	{
		_animator.SetBool("ShouldLeave", true);
	}
}
