/// <summary>
/// Answer for the drill, supplying its tool type and name clip so the shared Answer reward chain
/// pops in this tool and speaks its name.
/// </summary>
public class DrillTriviaAnswer : Answer
{
	public DrillTriviaAnswer(WorldToolTrivia pWorld, string id="DrillAnswer", float x=0f, float y=0f, float z=0f, float rotX=0f, float rotY=0f, float rotZ=0f, float scale=0f, float scaleX=0f, float scaleY=0f, float scaleZ=0f) : base(pWorld, id, x, y, z, rotX, rotY, rotZ, scale, scaleX, scaleY, scaleZ)
	{
		_world = pWorld;
	}

	public override TOY_ITEM toolType { get { return TOY_ITEM.DRILL; } }
	public override string toolNameVO { get { return "Sound/vo/VO_029"; } }

	public override void dispose()
	{
		base.dispose();
	}
}
