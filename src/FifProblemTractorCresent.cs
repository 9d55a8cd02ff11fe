/// <summary>
/// Runs the wrench-on-tractor repair as a chain of Spine animations. On a correct answer, each
/// finished tool animation starts the next stage: the move onto the tractor, then the joint action,
/// then the move back. problemFinishClueLeave flags readiness, starts the tractor's exit animation
/// and plays a sound effect; when the exit finishes, the tractor is hidden.
/// </summary>
public class FifProblemTractorCresent : FixItFastProblem
{

	public FifProblemTractorCresent (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f)
	{
		
	}
	
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_052";}
	}
	
	
	protected override void _enterClue ()
	{
		// A tractor that is already visible is not entered again.
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "tractor_wrench_enter", 1, false, true);
	}
	
	
	
	
	protected override void _toolMoveToClueAnim ()
	{
		tool.setAnimation(0, "wrench_tractor_enter_fif", 1,  false, true);
	}
	
	protected override void _toolClueAction ()
	{
		tool.setAnimation(0, "wrench_tractor", 1, false, true);
		clue.setAnimation(0, "tractor_wrench", 1, false, true);
	}
		
	protected override void _toolMoveBackAnim ()
	{
		tool.setAnimation(0, "wrench_tractor_exit_fif", 1,  false, true);
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		clue.setAnimation(0, "tractor_wrench_exit", 1, false, true);
		
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_24", 1f, true, false, false, 1);
	}
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;
		
		// This line is reached only for a correct answer; a wrong one starts no later stage.
		base._onToolAnimComplete(pTrack);
		
		switch(pTrack.animation.name)
		{
			case "wrench_pop_in_fif":				_rewardVO();		break;
			
			case "wrench_tractor_enter_fif":		_toolClueAction();	break;
			
			case "wrench_tractor":				_toolMoveBackStart();		break;
			
			case "wrench_tractor_exit_fif":		_toolMoveBackComplete();	break;
		}
	}
	
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			case "tractor_wrench_exit":			
				clue.visible = false;	
				// Only a correct answer sets _timer.
				if (_answeredCorrectly)			_timer = 1;	
				break;
		}
	}
	
	
	
}
