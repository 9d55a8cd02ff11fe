/// <summary>
/// Runs the flat-screwdriver-on-toolbox repair as a chain of Spine animations. On a correct answer,
/// each finished tool animation starts the next stage: the move onto the toolbox, then the joint
/// action, then the move back. problemFinishClueLeave starts the toolbox's exit animation, which
/// hides the toolbox when it finishes.
/// </summary>
public class FifProblemToolboxScrewdriver : FixItFastProblem
{
	
	
	public FifProblemToolboxScrewdriver (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f)
	{
		
	}
	
	
	
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_037";}
	}
	
	
	protected override void _enterClue ()
	{
		// A toolbox that is already visible is not entered again.
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "toolbox_flat_enter", 1, false, true);
	}
	
	
	protected override void _toolMoveToClueAnim ()
	{
		tool.setAnimation(0, "flat_toolbox_enter_fif", 1,  false, true);
	}
	
	protected override void _toolClueAction ()
	{
		tool.setAnimation(0, "flat_toolbox", 1, false, true);
		clue.setAnimation(0, "toolbox_flat", 1, false, true);
	}
		
	protected override void _toolMoveBackAnim ()
	{
		tool.setAnimation(0, "flat_toolbox_exit_fif", 1,  false, true);
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		clue.setAnimation(0, "toolbox_flat_exit", 1, false, true);
	}
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;
		
		// This line is reached only for a correct answer, so a wrong tool does not advance past
		// this point.
		base._onToolAnimComplete(pTrack);
		
		switch(pTrack.animation.name)
		{
			case "flat_pop_in_fif":				_rewardVO();				break;
			
			case "flat_toolbox_enter_fif":		_toolClueAction();			break;
			
			case "flat_toolbox":				_toolMoveBackStart();		break;
			
			case "flat_toolbox_exit_fif":		_toolMoveBackComplete();	break;
		}
	}
	
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			case "toolbox_flat_exit":
				clue.visible = false;
				// Only a correct answer sets _timer to 1 after the toolbox leaves.
				if (_answeredCorrectly)
					_timer = 1;
				break;
		}
	}
	
	
}
