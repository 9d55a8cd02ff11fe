/// <summary>
/// Runs the hammer-on-stool repair as a chain of Spine animations. On a correct answer, each
/// finished tool animation starts the next stage: the move onto the stool, then the joint action,
/// then the move back. problemFinishClueLeave flags readiness and starts the stool's exit
/// animation, which hides the stool when it finishes.
/// </summary>
public class FifProblemStoolHammer : FixItFastProblem
{

	public FifProblemStoolHammer (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f)
	{
		
	}
	
	
	
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_045";}
	}
	
	
	protected override void _enterClue ()
	{
		// A stool that is already visible is not entered again, so its enter animation is not
		// restarted.
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "stool_hammer_enter", 1, false, true);
	}
	
	
	
	protected override void _toolMoveToClueAnim ()
	{
		tool.setAnimation(0, "hammer_stool_enter_fif", 1,  false, true);
	}
	
	protected override void _toolClueAction ()
	{
		tool.setAnimation(0, "hammer_stool", 1, false, true);
		clue.setAnimation(0, "stool_hammer", 1, false, true);
	}
		
	protected override void _toolMoveBackAnim ()
	{
		tool.setAnimation(0, "hammer_stool_exit_fif", 1,  false, true);
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		clue.setAnimation(0, "stool_hammer_exit", 1, false, true);
	}
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;
		
		// This line is reached only for a correct answer; a wrong one starts no later stage.
		base._onToolAnimComplete(pTrack);
		
		switch(pTrack.animation.name)
		{
			case "hammer_pop_in_fif":				_rewardVO();		break;
			
			case "hammer_stool_enter_fif":			_toolClueAction();	break;
			
			case "hammer_stool":					_toolMoveBackStart();		break;
			
			case "hammer_stool_exit_fif":			_toolMoveBackComplete();	break;
		}
	}
	
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			case "stool_hammer_exit":			
				clue.visible = false;	
				// Only a correct answer sets _timer after the stool leaves.
				if (_answeredCorrectly)			_timer = 1;	
				break;
		}
	}
	
}
