/*
 * Drives the completed bulldozer model by mapping entry and exit type numbers to named animation
 * states through the shared animate call. Type 0 is the plain enter or leave, 1 picks the boulder
 * variant, and any other value falls to the dirt entry or the push exit. Default scale is 1400 on
 * every axis.
 */
using UnityEngine;

public class BulldozerComplete : VehicleComplete
{
	public BulldozerComplete( float x = 0, float y = 0, float z = 0, float rotX = 0, float rotY = 0, float rotZ = 0, 
	                          float scale = 1400, float scaleX = 1400, float scaleY = 1400, float scaleZ = 1400) 
		: base( new ElementProp()
                       {
		                   asset = "Prefabs/Models/Bulldozer/dozer_complete", 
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
		// Example: enter(1) plays "Enter Boulder"; enter(2) and enter(-1) both reach the default
		// and play "Enter Dirt".
		switch(pType)
		{
			case(0):
				animate("Enter");
				break;
			case(1):
				animate("Enter Boulder");
				break;
			default:
				animate("Enter Dirt");
				break;
		}
	}
	
	public override void leave( int pType = 0 )
	{
		// Same numbering as enter: leave(1) plays the lifted boulder exit, and any value other
		// than 0 or 1 plays "Leave Push".
		switch(pType)
		{
			case(0):
				animate("Leave");
				break;
			case(1):
				animate("Lift Leave Boulder");
				break;
			default:
				animate("Leave Push");
				break;
		}
	}
	
	public override void idleBase()
	{
		animate("Idle Motion");
	}
	
	public override void leaveBase()
	{
		// Plays the same animation as leave(0).
		animate("Leave");
	}
}
