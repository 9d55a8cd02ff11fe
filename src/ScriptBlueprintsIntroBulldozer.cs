/// <summary>
/// Bulldozer blueprint intro: sets a fixed position and rotation for the completed vehicle, makes
/// it visible, and supplies music, voice clip, lip-sync key and ScriptBlueprintsBulldozer as the
/// follow-up script.
/// </summary>
public class ScriptBlueprintsIntroBulldozer : ScriptBlueprintsIntro
{
	public ScriptBlueprintsIntroBulldozer(WorldMode pWorld) : base (pWorld)
	{
        _finishedExample.x = -29;
        _finishedExample.y = 25;
        _finishedExample.z = -217;
        _finishedExample.setRotation(90, 0, 133);
		_finishedExample.visible = true;
	}

	protected override System.Type _resolutionScript { get { return typeof(ScriptBlueprintsBulldozer); } }
	protected override string _music { get { return "Sound/music/Music_APP_06"; } }
    protected override string _startVO { get { return "Sound/vo/VO_107"; } }
    protected override string _startVOLipSync { get { return "VO_107"; } }
}
