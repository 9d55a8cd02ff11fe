/*
 * The socket-wrench answer option: an Answer that forwards its placement and scale arguments to
 * the base, reports TOY_ITEM.WRENCH_SOCKET and supplies the voiceover path that names the tool.
 */
using UnityEngine;

public class SocketWrenchAnswer:Answer
{
	public SocketWrenchAnswer(WorldToolTrivia pWorld, string id = "HammerAnswer", float x=0, float y=0, float z=0, float rotX=0, float rotY=0, float rotZ=0, float scale=0, float scaleX=0, float scaleY=0, float scaleZ=0):base(pWorld, id, x, y, z, rotX, rotY, rotZ, scale, scaleX, scaleY, scaleZ)
	{
		_world = pWorld;
	}
	public override TOY_ITEM toolType 
	{
		get { return TOY_ITEM.WRENCH_SOCKET; }
	}
	public override string toolNameVO
	{
		get { return "Sound/vo/VO_049"; }
	}
	/// <summary>
	/// Adds nothing to the base teardown.
	/// </summary>
	public override void dispose ()
	{
		base.dispose ();
	}
}
