/// <summary>
/// Runs the tape-on-robot repair as a chain of Spine animations. On a correct answer, each finished
/// tool animation starts the next stage: the move onto the robot, then the joint action, then the
/// move back. problemFinishClueLeave starts the robot's exit, and when that finishes the robot is
/// hidden and, for a correct answer, _timer is set to 1.
/// </summary>
public class FifProblemRobotTape : FixItFastProblem
{
	
	
	public FifProblemRobotTape (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f)
	{
		
	}
	
	
	
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_039";}
	}
	
	protected override void _enterClue ()
	{
		// A robot that is already shown is not entered again.
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "robot_tape_enter", 1, false, true);
	}
	
	
	
	protected override void _toolMoveToClueAnim ()
	{
		tool.setAnimation(0, "tape_robot_enter_fif", 1,  false, true);
	}
	
	protected override void _toolClueAction ()
	{
		tool.setAnimation(0, "tape_robot", 1, false, true);
		clue.setAnimation(0, "robot_tape", 1, false, true);
	}
		
	protected override void _toolMoveBackAnim ()
	{
		tool.setAnimation(0, "tape_robot_exit_fif", 1,  false, true);
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		clue.setAnimation(0, "robot_tape_exit", 1, false, true);
	}
	
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;
		
		base._onToolAnimComplete(pTrack);
		// These names must match the ones started by _toolMoveToClueAnim, _toolClueAction and
		// _toolMoveBackAnim, or the chain does not advance from that stage.
		switch(pTrack.animation.name)
		{
			case "tape_pop_in_fif":				_rewardVO();					break;
			
			case "tape_robot_enter_fif":		_toolClueAction();				break;
			
			case "tape_robot":					_toolMoveBackStart();					break;
			
			case "tape_robot_exit_fif":			_toolMoveBackComplete();				break;
		}
	}
	
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			case "robot_tape_exit":			
				clue.visible = false;	
				if (_answeredCorrectly)			_timer = 1;	
				break;
		}
	}
	
}
