/// <summary>
/// Runs the tape-on-stool repair as a chain of Spine animations. On a correct answer, each finished
/// tool animation starts the next stage: the move onto the stool, then the joint action, then the
/// move back. problemFinishClueLeave flags readiness, starts the stool's exit animation and plays a
/// sound effect; when the exit finishes, the stool is hidden.
/// </summary>
public class FifProblemStoolTape : FixItFastProblem
{

	public FifProblemStoolTape (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1, 1, 1, 1)
	{
		
	}
	
	
	
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_039";}
	}
	
	
	protected override void _enterClue ()
	{
		// A stool that is already visible is not entered again.
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "stool_tape_enter", 1, false, true);
	}
	
	
	protected override void _toolMoveToClueAnim ()
	{
		tool.setAnimation(0, "tape_stool_enter_fif", 1,  false, true);
	}
	
	protected override void _toolClueAction ()
	{
		tool.setAnimation(0, "tape_stool", 1, false, true);
		clue.setAnimation(0, "stool_tape", 1, false, true);
	}
		
	protected override void _toolMoveBackAnim ()
	{
		tool.setAnimation(0, "tape_stool_exit_fif", 1,  false, true);
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		clue.setAnimation(0, "stool_tape_exit", 1, false, true);
		
		
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_24", 1f, true, false, false, 1);
	}
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;
		
		base._onToolAnimComplete(pTrack);
		
		// Each case matches a name started by this class's own animation overrides; any name not
		// listed does nothing here.
		switch(pTrack.animation.name)
		{
			case "tape_pop_in_fif":				_rewardVO();							break;
			
			case "tape_stool_enter_fif":		_toolClueAction();						break;
			
			case "tape_stool":					_toolMoveBackStart();					break;
			
			case "tape_stool_exit_fif":			_toolMoveBackComplete();				break;
		}
	}
	
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			case "stool_tape_exit":			
				clue.visible = false;	
				// Only a correct answer sets _timer.
				if (_answeredCorrectly)			_timer = 1;	
				break;
		}
	}
	
	
}
