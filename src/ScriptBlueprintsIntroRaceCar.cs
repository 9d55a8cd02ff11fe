/// <summary>
/// Race car blueprint intro: places the completed vehicle far left with small X and Z tilts, makes
/// it visible, and supplies its music, voice clip, lip-sync key and ScriptBlueprintsRaceCar as the
/// follow-up.
/// </summary>
public class ScriptBlueprintsIntroRaceCar : ScriptBlueprintsIntro
{
	public ScriptBlueprintsIntroRaceCar(WorldMode pWorld) : base (pWorld)
	{
		_finishedExample.x = -1430;
		_finishedExample.y = 280;
		_finishedExample.z = -1266;
		_finishedExample.rotationX = -6;
		_finishedExample.rotationY = 123;
		_finishedExample.rotationZ = -5.5f;
		_finishedExample.visible = true;
	}

	protected override System.Type _resolutionScript { get { return typeof(ScriptBlueprintsRaceCar); } }
	protected override string _music { get { return "Sound/music/Music_APP_05"; } }
    protected override string _startVO { get { return "Sound/vo/VO_106"; } }
    protected override string _startVOLipSync { get { return "VO_106"; } }
}
