/// <summary>
/// Runs the racecar repair for either of two tools, a drill or a Phillips screwdriver, and picks
/// each tool and clue animation by _guessedAnswer. On a correct answer, each finished tool
/// animation starts the next stage: the move onto the car, then the action, then the move back.
/// problemFinishClueLeave starts the car's exit animation, and when that finishes the car is
/// hidden.
/// </summary>
public class FifProblemRacecarDrillPhillips : FixItFastProblem
{
	
	public FifProblemRacecarDrillPhillips (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f)
	{
		
	}
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_033";}
	}
	
	
	protected override void _enterClue ()
	{
		// A car that is already shown is not entered again.
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "car_phillips_enter", 1, false, true);
	}
	
	
	
	protected override void _toolMoveToClueAnim ()
	{
		// For any _guessedAnswer other than these two, no tool animation is started.
		switch (_guessedAnswer)
		{
			case TOY_ITEM.DRILL:				tool.setAnimation(0, "drill_car_enter_fif", 1, false, true);		break;
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:	tool.setAnimation(0, "phillips_car_enter_fif", 1, false, true);		break;
		}
	}
	
	protected override void _toolClueAction ()
	{
		switch (_guessedAnswer)
		{
			// The tool and car animations are started together, each on track 0 of its own
			// skeleton.
			case TOY_ITEM.DRILL:
				tool.setAnimation(0, "drill_car", 1, false, true);
				clue.setAnimation(0, "car_drill", 1, false, true);
				break;
				
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
				tool.setAnimation(0, "phillips_car", 1, false, true);
				clue.setAnimation(0, "car_phillips", 1, false, true);
				break;
		}
	}
		
	protected override void _toolMoveBackAnim ()
	{
		switch (_guessedAnswer)
		{
			case TOY_ITEM.DRILL:				tool.setAnimation(0, "drill_car_exit_fif", 1, false, true);		break;
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:	tool.setAnimation(0, "phillips_car_exit_fif", 1, false, true);	break;
		}
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		
		switch (_guessedAnswer)
		{
			case TOY_ITEM.DRILL:
				clue.setAnimation(0, "car_phillips_exit", 1, false, true);
				break;
				
			default:
				clue.setAnimation(0, "car_phillips_exit", 1, false, true);
				break;
		}
		
	}
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;
		
		base._onToolAnimComplete(pTrack);
		// The drill and Phillips names share each case, so the chain advances the same way
		// whichever correct tool is in use.
		switch(pTrack.animation.name)
		{
			case "drill_pop_in_fif":
			case "phillips_pop_in_fif":				_rewardVO();				break;
			
			case "drill_car_enter_fif":
			case "phillips_car_enter_fif":			_toolClueAction();			break;
			
			case "drill_car":
			case "phillips_car":					_toolMoveBackStart();		break;
			
			case "drill_car_exit_fif":
			case "phillips_car_exit_fif":			_toolMoveBackComplete();	break;
		}
	}
	
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			case "car_phillips_exit":
				clue.visible = false;
				// _timer is set only when the answer was correct.
				if (_answeredCorrectly)
					_timer = 1;
				break;
		}
	}
}
