/// <summary>
/// Runs the sewing-machine repair for either a socket wrench or a crescent wrench. The tool
/// animations are chosen by _guessedAnswer, while the machine plays its socket animations in every
/// case. On a correct answer, each finished tool animation starts the next stage: the move onto the
/// machine, then the action, then the move back. problemFinishClueLeave starts the machine's exit
/// animation, which hides the machine when it finishes.
/// </summary>
public class FifProblemSewingWrench : FixItFastProblem
{

	public FifProblemSewingWrench (WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem", 0, 0, 0, 0, 0, 0, 1f, 1f, 1f, 1f)
	{		
	}
	
	
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_048";}
	}
	
	
	protected override void _enterClue ()
	{
		// A machine that is already visible is not entered again.
		if (clue.visible)	return;
		
		base._enterClue ();
		
		clue.setAnimation(0, "sewing_socket_enter", 1, false, true);
	}
	
	
	protected override void _toolMoveToClueAnim ()
	{
		// Any other guessed item starts no tool animation.
		switch (_guessedAnswer)
		{
			case TOY_ITEM.WRENCH_SOCKET:	tool.setAnimation(0, "socket_sewing_enter_fif", 1, false, true);	break;
			case TOY_ITEM.WRENCH_CRESCENT:	tool.setAnimation(0, "wrench_sewing_enter_fif", 1, false, true);	break;
		}
	}
	
	protected override void _toolClueAction ()
	{
		// The clue animation starts before the tool switch, so it plays even when neither wrench
		// matches.
		clue.setAnimation(0, "sewing_socket", 1, false, true);
		
		switch (_guessedAnswer)
		{
			case TOY_ITEM.WRENCH_SOCKET:	tool.setAnimation(0, "socket_sewing", 1, false, true);	break;
			case TOY_ITEM.WRENCH_CRESCENT:	tool.setAnimation(0, "wrench_sewing", 1, false, true);	break;
		}
	}
		
	protected override void _toolMoveBackAnim ()
	{
		switch (_guessedAnswer)
		{
			case TOY_ITEM.WRENCH_SOCKET:	tool.setAnimation(0, "socket_sewing_exit_fif", 1, false, true);	break;
			case TOY_ITEM.WRENCH_CRESCENT:	tool.setAnimation(0, "wrench_sewing_exit_fif", 1, false, true);	break;
		}
	}
	
	public override void problemFinishClueLeave ()
	{
		_isProblemReadyToLeave = true;
		clue.setAnimation(0, "sewing_socket_exit", 1, false, true);
	}
	
	protected override void _onToolAnimComplete(Spine.TrackEntry pTrack)
	{
		//Only do stuff if the tool is for this clue
		if (!_answeredCorrectly)	return;
		
		base._onToolAnimComplete(pTrack);
		// The socket and crescent names share each case, so either correct wrench advances the
		// chain the same way.
		switch(pTrack.animation.name)
		{
			case "socket_pop_in_fif":			
			case "wrench_pop_in_fif":			_rewardVO();				break;
			
			case "socket_sewing_enter_fif":		
			case "wrench_sewing_enter_fif":		_toolClueAction();			break;
			
			case "socket_sewing":		
			case "wrench_sewing":				_toolMoveBackStart();		break;
			
			case "socket_sewing_exit_fif":		
			case "wrench_sewing_exit_fif":		_toolMoveBackComplete();	break;
		}
	}
	
	
	protected override void _onClueAnimComplete (Spine.TrackEntry pTrack)
	{
		base._onToolAnimComplete (pTrack);
		
		switch(pTrack.animation.name)
		{
			case "sewing_socket_exit":
				clue.visible = false;
				if (_answeredCorrectly)
					_timer = 1;
				break;
		}
	}

}
