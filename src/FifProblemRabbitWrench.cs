/// <summary>
/// Plays a wrench-on-rabbit repair as a chain of Spine animations. On a correct answer, each
/// finished tool animation starts the next stage: the move onto the clue, then the joint action,
/// then the move back. problemFinishClueLeave starts the clue's exit animation, and when that
/// finishes the clue is hidden.
/// </summary>
public class FifProblemRabbitWrench : FixItFastProblem
{

	public FifProblemRabbitWrench (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f)
	{
		
	}
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_053";}
	}
	
	
	protected override void _enterClue ()
	{
		// A clue that is already visible is left alone, so neither the base entry nor the enter
		// animation restarts.
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "rabbit_wrench_enter", 1, false, true);
	}
	
	protected override void _toolMoveToClueAnim ()
	{
		tool.setAnimation(0, "wrench_rabbit_enter_fif", 1,  false, true);
	}
	
	protected override void _toolClueAction ()
	{
		tool.setAnimation(0, "wrench_rabbit", 1, false, true);
		clue.setAnimation(0, "rabbit_wrench", 1, false, true);
	}
		
	protected override void _toolMoveBackAnim ()
	{
		tool.setAnimation(0, "wrench_rabbit_exit_fif", 1,  false, true);
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		clue.setAnimation(0, "rabbit_wrench_exit", 1, false, true);
		
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_24", 1f, true, false, false, 1);
	}
	
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;
		
		// This line is reached only for a correct answer, so on a wrong one no stage advances and
		// _rewardVO is not called.
		base._onToolAnimComplete(pTrack);
		
		switch(pTrack.animation.name)
		{
			case "wrench_pop_in_fif":				_rewardVO();		break;
			
			case "wrench_rabbit_enter_fif":		_toolClueAction();	break;
			case "wrench_rabbit":				_toolMoveBackStart();		break;
			case "wrench_rabbit_exit_fif":		_toolMoveBackComplete();	break;
		}
	}
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			case "rabbit_wrench_exit":
				clue.visible = false;
				// Only a correct answer sets _timer, once the clue has left.
				if (_answeredCorrectly)
					_timer = 1;
				break;
		}
	}
	
	
}
