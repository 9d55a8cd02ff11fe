/// <summary>
/// Runs the drill-on-robot repair as a chain of Spine animations. An arrow on the robot appears on
/// entry and is removed once the tool enters. On a correct answer, each finished tool animation
/// starts the next stage, and the drill action also plays a sound. The robot's exit, started by
/// problemFinishClueLeave, hides the robot when it finishes.
/// </summary>
public class FifProblemRobotDrill : FixItFastProblem
{
	
	public FifProblemRobotDrill (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f)
	{
		
	}
	
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_031";}
	}
	
	protected override void _enterClue ()
	{
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "robot_drill_enter", 1, false, true);
		// The arrow animations are queued on track 0 behind the enter animation, and the last one
		// loops until _enterTool sets a new animation on that track.
		clue.addAnimation(0, "robot_drill_arrow_enter", false, 0);
		clue.addAnimation(0, "robot_drill_arrow_idle", true, 0);
	}
	
	protected override void _enterTool ()
	{
		base._enterTool ();
		
		clue.setAnimation(0, "robot_drill_arrow_exit", 1, false, true);
	}
	
	protected override void _toolMoveToClueAnim ()
	{
		tool.setAnimation(0, "drill_robot_enter_fif", 1,  false, true);
	}
	
	protected override void _toolClueAction ()
	{
		tool.setAnimation(0, "drill_robot", 1, false, true);
		clue.setAnimation(0, "robot_drill", 1, false, true);
		
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_15", 1f, true, false, false, 1);
	}
		
	protected override void _toolMoveBackAnim ()
	{
		tool.setAnimation(0, "drill_robot_exit_fif", 1,  false, true);
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		clue.setAnimation(0, "robot_drill_exit", 1, false, true);
	}
	
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;
		
		// This line is reached only for a correct answer; a wrong one starts no later stage.
		base._onToolAnimComplete(pTrack);
		switch(pTrack.animation.name)
		{
			case "drill_pop_in_fif":				_rewardVO();		break;
			
			case "drill_robot_enter_fif":			_toolClueAction();	break;
			
			case "drill_robot":						_toolMoveBackStart();		break;
			
			case "drill_robot_exit_fif":			_toolMoveBackComplete();	break;
		}
	}
	
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			case "robot_drill_exit":
				clue.visible = false;
				// Only a correct answer sets _timer to 1.
				if (_answeredCorrectly)
					_timer = 1;
				break;
		}
	}
	
}
