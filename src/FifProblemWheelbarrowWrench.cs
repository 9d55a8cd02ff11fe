/*
 * Fix-it-fast problem for a wheelbarrow that accepts the socket wrench or the crescent wrench. It
 * speaks the same clue clip as the unicycle problem. The guess selects the tool's enter, action
 * and exit animations, while the clue keeps its socket animations for either wrench. Once the
 * answer is correct, finished tool animations lead from pop-in to reward voice, enter to clue
 * action, action to moving back, and exit to completing the move back.
 */
using Spine;

public class FifProblemWheelbarrowWrench : FixItFastProblem
{
	public FifProblemWheelbarrowWrench(WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem") { }

	protected override string _clueVO { get { return "Sound/vo/VO_048"; } }

	protected override void _enterClue()
	{
		if(clue.visible) { return; }//skip if already playing

		base._enterClue();

		clue.setAnimation(0, "wheelbarrow_socket_enter", 1f, false, true);
	}

	protected override void _toolMoveToClueAnim()
	{
		string toolAnimName = null;

		// A guess other than the two wrenches leaves the name null, so no animation starts and the
		// sequence stalls at this step.
		switch(_guessedAnswer)
		{
			case TOY_ITEM.WRENCH_SOCKET:
				toolAnimName = "socket_wheelbarrow_enter_fif";
				break;
			case TOY_ITEM.WRENCH_CRESCENT:
				toolAnimName = "wrench_wheelbarrow_enter_fif";
				break;
		}

		if(toolAnimName != null) { tool.setAnimation(0, toolAnimName, 1f, false, true); }
	}

	protected override void _toolClueAction()
	{
		string toolAnimName = null;

		switch(_guessedAnswer)
		{
			case TOY_ITEM.WRENCH_SOCKET:
				toolAnimName = "socket_wheelbarrow";
				break;
			case TOY_ITEM.WRENCH_CRESCENT:
				toolAnimName = "wrench_wheelbarrow";
				break;
		}

		if(toolAnimName != null) { tool.setAnimation(0, toolAnimName, 1f, false, true); }

		// Plays even if no tool animation started, because the clue animation does not depend on
		// the guess.
		clue.setAnimation(0, "wheelbarrow_socket", 1f, false, true);
	}

	protected override void _toolMoveBackAnim()
	{
		string toolAnimName = null;

		switch(_guessedAnswer)
		{
			case TOY_ITEM.WRENCH_SOCKET:
				toolAnimName = "socket_wheelbarrow_exit_fif";
				break;
			case TOY_ITEM.WRENCH_CRESCENT:
				toolAnimName = "wrench_wheelbarrow_exit_fif";
				break;
		}

		if(toolAnimName != null) { tool.setAnimation(0, toolAnimName, 1f, false, true); }
	}

	public override void problemFinishClueLeave()
	{
		_isProblemReadyToLeave = true;

		// One exit animation serves both wrenches.
		clue.setAnimation(0, "wheelbarrow_socket_exit", 1f, false, true);
	}

	protected override void _onToolAnimComplete(TrackEntry pTrack)
	{
		if(!_answeredCorrectly) { return; }//skip if not answered correctly

		base._onToolAnimComplete(pTrack);

		switch(pTrack.animation.name)
		{
			case "wrench_pop_in_fif":
			case "socket_pop_in_fif":
				_rewardVO();
				break;
			case "wrench_wheelbarrow_enter_fif":
			case "socket_wheelbarrow_enter_fif":
				_toolClueAction();
				break;
			case "wrench_wheelbarrow"://start moving back
			case "socket_wheelbarrow":
				_toolMoveBackStart();
				break;
			case "wrench_wheelbarrow_exit_fif":
			case "socket_wheelbarrow_exit_fif":
				_toolMoveBackComplete();
				break;
		}
	}

	protected override void _onClueAnimComplete(TrackEntry pTrack)
	{
		base._onToolAnimComplete(pTrack);

		switch(pTrack.animation.name)
		{
			case "wheelbarrow_socket_exit":
				// Hiding happens on every exit; the timer is set only after a correct answer.
				clue.visible = false;
				
				if(_answeredCorrectly) { _timer = 1f; }//wait a second before ending the problem
				break;
		}
	}
}
