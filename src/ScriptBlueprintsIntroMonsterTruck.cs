/// <summary>
/// Monster truck blueprint intro: scales the completed vehicle to 100, the only variant here that
/// sets scale, poses it with per-axis rotations, makes it visible, and supplies its music, voice
/// clip, lip-sync key and ScriptBlueprintsMonsterTruck.
/// </summary>
public class ScriptBlueprintsIntroMonsterTruck : ScriptBlueprintsIntro
{
	public ScriptBlueprintsIntroMonsterTruck(WorldMode pWorld) : base (pWorld)
	{
		_finishedExample.scale = 100;
		_finishedExample.x = -700;
		_finishedExample.y = 160;
		_finishedExample.z = -1630;
		_finishedExample.rotationX = 95;
		_finishedExample.rotationY = 361;
		_finishedExample.rotationZ = -223;
		_finishedExample.visible = true;
	}

	protected override System.Type _resolutionScript { get { return typeof(ScriptBlueprintsMonsterTruck); } }
	protected override string _music { get { return "Sound/music/Music_APP_07"; } }
    protected override string _startVO { get { return "Sound/vo/VO_108"; } }
    protected override string _startVOLipSync { get { return "VO_108"; } }
}
