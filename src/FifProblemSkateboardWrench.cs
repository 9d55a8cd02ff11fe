/// <summary>
/// Runs the skateboard repair for either a socket wrench or a crescent wrench. The tool animations
/// are chosen by _guessedAnswer, while the skateboard plays its socket animations in every case. On
/// a correct answer, each finished tool animation starts the next stage: the move onto the board,
/// then the action, then the move back. problemFinishClueLeave starts the board's exit animation,
/// which hides the board and, for a correct answer, sets _timer to 1.
/// </summary>
public class FifProblemSkateboardWrench : FixItFastProblem
{
	public FifProblemSkateboardWrench (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f)
	{		
	}
	
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_048";}
	}
	
	
	protected override void _enterClue ()
	{
		// A board that is already visible is not entered again.
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "skateboard_socket_enter", 1, false, true);
	}
	
	
	protected override void _toolMoveToClueAnim ()
	{
		// Any other guessed item starts no tool animation.
		switch (_guessedAnswer)
		{
			case TOY_ITEM.WRENCH_SOCKET:	tool.setAnimation(0, "socket_skateboard_enter_fif", 1, false, true);	break;
			case TOY_ITEM.WRENCH_CRESCENT:	tool.setAnimation(0, "wrench_skateboard_enter_fif", 1, false, true);	break;
		}
	}
	
	protected override void _toolClueAction ()
	{
		switch (_guessedAnswer)
		{
			case TOY_ITEM.WRENCH_SOCKET:	tool.setAnimation(0, "socket_skateboard", 1, false, true);	break;
			case TOY_ITEM.WRENCH_CRESCENT:	tool.setAnimation(0, "wrench_skateboard", 1, false, true);	break;
		}
		
		// The board animation is started after the switch, so it runs for either wrench.
		clue.setAnimation(0, "skateboard_socket", 1, false, true);
	}
		
	protected override void _toolMoveBackAnim ()
	{
		switch (_guessedAnswer)
		{
			case TOY_ITEM.WRENCH_SOCKET:	tool.setAnimation(0, "socket_skateboard_exit_fif", 1, false, true);	break;
			case TOY_ITEM.WRENCH_CRESCENT:	tool.setAnimation(0, "wrench_skateboard_exit_fif", 1, false, true);	break;
		}
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		clue.setAnimation(0, "skateboard_socket_exit", 1, false, true);
	}
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;
		
		base._onToolAnimComplete(pTrack);
		// The stage names for both wrenches share each case.
		switch(pTrack.animation.name)
		{
			case "socket_pop_in_fif":			
			case "wrench_pop_in_fif":			_rewardVO();				break;
			
			
			case "socket_skateboard_enter_fif":		
			case "wrench_skateboard_enter_fif":	_toolClueAction();			break;
			
			case "socket_skateboard":		
			case "wrench_skateboard":			_toolMoveBackStart();		break;
			
			case "socket_skateboard_exit_fif":		
			case "wrench_skateboard_exit_fif":	_toolMoveBackComplete();	break;
		}
	}
	
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			case "skateboard_socket_exit":	
				clue.visible = false;	
				if (_answeredCorrectly)			_timer = 1;	
				break;
		}
	}

}
