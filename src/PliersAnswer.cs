/*
 * The pliers answer option: an Answer that passes its placement and scale arguments straight to
 * the base, reports TOY_ITEM.PLIERS and supplies the voiceover path that names the tool.
 */
using UnityEngine;

public class PliersAnswer:Answer
{
	public PliersAnswer(WorldToolTrivia pWorld, string id = "HammerAnswer", float x=0, float y=0, float z=0, float rotX=0, float rotY=0, float rotZ=0, float scale=0, float scaleX=0, float scaleY=0, float scaleZ=0):base(pWorld, id, x, y, z, rotX, rotY, rotZ, scale, scaleX, scaleY, scaleZ)
	{
		_world = pWorld;
	}
	public override TOY_ITEM toolType 
	{
		get { return TOY_ITEM.PLIERS; }
	}
	public override string toolNameVO
	{
		get { return "Sound/vo/VO_055"; }
	}
	/// <summary>
	/// Adds nothing to the base teardown.
	/// </summary>
	public override void dispose ()
	{
		base.dispose ();
	}
}
