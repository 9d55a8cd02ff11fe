/// <summary>
/// Runs the flat-screwdriver-on-train repair as a chain of Spine animations. On a correct answer,
/// each finished tool animation starts the next stage: the move onto the train, then the action,
/// then the move back. The action animates only the tool. problemFinishClueLeave starts the train's
/// exit animation, which hides the train when it finishes.
/// </summary>
public class FifProblemTrainFlat : FixItFastProblem
{

	public FifProblemTrainFlat (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f)
	{
		
	}
	
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_035";}
	}
	
	
	protected override void _enterClue ()
	{
		// A train that is already visible is not entered again.
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "train_flat_enter", 1, false, true);
	}


	protected override void _toolMoveToClueAnim ()
	{
		tool.setAnimation(0, "flat_train_enter_fif", 1,  false, true);
	}
	
	protected override void _toolClueAction ()
	{
		tool.setAnimation(0, "flat_train", 1, false, true);
	}
		
	protected override void _toolMoveBackAnim ()
	{
		tool.setAnimation(0, "flat_train_exit_fif", 1,  false, true);
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		clue.setAnimation(0, "train_flat_exit", 1, false, true);
	}
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;

		// This line is reached only for a correct answer; a wrong one starts no later stage.
		base._onToolAnimComplete(pTrack);
		
		switch(pTrack.animation.name)
		{
			case "flat_pop_in_fif":				_rewardVO();		break;
			
			case "flat_train_enter_fif":		_toolClueAction();	break;
			
			case "flat_train":					_toolMoveBackStart();		break;
			
			case "flat_train_exit_fif":			_toolMoveBackComplete();	break;
		}
	}
	
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			case "train_flat_exit":			
				clue.visible = false;	
				// Only a correct answer sets _timer.
				if (_answeredCorrectly)			_timer = 1;	
				break;
		}
	}

}
