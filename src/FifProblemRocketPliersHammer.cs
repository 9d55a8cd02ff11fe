/// <summary>
/// Runs the rocket repair for either pliers or a hammer, and chooses tool and clue animations by
/// _guessedAnswer. On a correct answer, each finished tool animation starts the next stage: the
/// move onto the rocket, then the action, then the move back. The rocket's exit animation is picked
/// by the guessed tool in problemFinishClueLeave, and it hides the rocket when it finishes.
/// </summary>
public class FifProblemRocketPliersHammer : FixItFastProblem
{

	public FifProblemRocketPliersHammer (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f)
	{
		
	}
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_057";}
	}
	
	protected override void _enterClue ()
	{
		// A rocket that is already visible is not entered again.
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "rocket_pliers_enter", 1, false, true);
	}
	
	
	protected override void _toolMoveToClueAnim ()
	{
		// Any other guessed item starts no tool animation.
		switch (_guessedAnswer)
		{
			case TOY_ITEM.PLIERS:	tool.setAnimation(0, "pliers_rocket_enter_fif", 1, false, true);		break;
			case TOY_ITEM.HAMMER:	tool.setAnimation(0, "hammer_rocket_enter_fif", 1, false, true);		break;
		}
	}
	
	protected override void _toolClueAction ()
	{
		switch (_guessedAnswer)
		{
			case TOY_ITEM.PLIERS:
				tool.setAnimation(0, "pliers_rocket", 1, false, true);
				clue.setAnimation(0, "rocket_pliers", 1, false, true);
				break;
				
			case TOY_ITEM.HAMMER:
				tool.setAnimation(0, "hammer_rocket", 1, false, true);
				clue.setAnimation(0, "rocket_hammer", 1, false, true);
				break;
		}
	}
		
	protected override void _toolMoveBackAnim ()
	{
		switch (_guessedAnswer)
		{
			case TOY_ITEM.PLIERS:	tool.setAnimation(0, "pliers_rocket_exit_fif", 1, false, true);		break;
			case TOY_ITEM.HAMMER:	tool.setAnimation(0, "hammer_rocket_exit_fif", 1, false, true);		break;
		}
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		
		// The hammer gets its own exit animation; every other guess, pliers included, falls to the
		// default pliers exit.
		switch (_guessedAnswer)
		{
			default:	
				clue.setAnimation(0, "rocket_pliers_exit", 1, false, true);	
				break;
				
			case TOY_ITEM.HAMMER:	
				clue.setAnimation(0, "rocket_hammer_exit", 1, false, true);
				break;
		}
		
	}
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;
		
		base._onToolAnimComplete(pTrack);
		// Each case pairs the pliers name and the hammer name for the same stage.
		switch(pTrack.animation.name)
		{
			case "hammer_pop_in_fif":
			case "pliers_pop_in_fif":				_rewardVO();				break;
			
			case "hammer_rocket_enter_fif":
			case "pliers_rocket_enter_fif":			_toolClueAction();			break;
			
			case "pliers_rocket":
			case "hammer_rocket":					_toolMoveBackStart();		break;
			
			case "pliers_rocket_exit_fif":
			case "hammer_rocket_exit_fif":			_toolMoveBackComplete();	break;
		}
	}
	
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			// Both exit names are handled, so the rocket is hidden whichever exit was played.
			case "rocket_pliers_exit":
			case "rocket_hammer_exit":
				clue.visible = false;
				if (_answeredCorrectly)
					_timer = 1;
				break;
		}
	}
}
