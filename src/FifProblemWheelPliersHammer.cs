/*
 * Fix-it-fast problem for a wheel that accepts pliers or a hammer. The guessed tool selects both
 * the tool's and the clue's animation at each step. A guess matching neither plays no tool
 * animation, so the completion-driven sequence does not move on. After a correct answer, finished
 * tool animations lead from pop-in to reward voice, enter to clue action, action to moving back,
 * and exit to completing the move back. The clue's exit hides it.
 */
using Spine;

public class FifProblemWheelPliersHammer : FixItFastProblem
{
	public FifProblemWheelPliersHammer(WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem") { }

	protected override string _clueVO { get { return "Sound/vo/VO_054"; } }

	protected override void _enterClue()
	{
		if(clue.visible) { return; }//skip if already playing

		base._enterClue();

		clue.setAnimation(0, "wheel_pliers_enter", 1f, false, true);
	}

	protected override void _toolMoveToClueAnim()
	{
		string toolAnimName = null;

		switch(_guessedAnswer)
		{
			case TOY_ITEM.PLIERS:
				toolAnimName = "pliers_wheel_enter_fif";
				break;
			case TOY_ITEM.HAMMER:
				toolAnimName = "hammer_wheel_enter_fif";
				break;
		}

		if(toolAnimName != null) { tool.setAnimation(0, toolAnimName, 1f, false, true); }
	}

	protected override void _toolClueAction()
	{
		// Names are paired per guess. For example, a hammer guess plays hammer_wheel on the tool
		// and wheel_hammer on the clue. With no match, the early return below skips both.
		string toolAnimName = null, clueAnimName = null;

		switch(_guessedAnswer)
		{
			case TOY_ITEM.PLIERS:
				toolAnimName = "pliers_wheel";
				clueAnimName = "wheel_pliers";
				break;
			case TOY_ITEM.HAMMER:
				toolAnimName = "hammer_wheel";
				clueAnimName = "wheel_hammer";
				break;
		}

		if(toolAnimName == null) { return; }

		tool.setAnimation(0, toolAnimName, 1f, false, true);

		clue.setAnimation(0, clueAnimName, 1f, false, true);
	}

	protected override void _toolMoveBackAnim()
	{
		string toolAnimName = null;

		switch(_guessedAnswer)
		{
			case TOY_ITEM.PLIERS:
				toolAnimName = "pliers_wheel_exit_fif";
				break;
			case TOY_ITEM.HAMMER:
				toolAnimName = "hammer_wheel_exit_fif";
				break;
		}

		if(toolAnimName != null) { tool.setAnimation(0, toolAnimName, 1f, false, true); }
	}

	public override void problemFinishClueLeave()
	{
		_isProblemReadyToLeave = true;

		string clueAnimName = null;

		// Falls back to the pliers exit for any guess other than the hammer, so the clue still
		// leaves and is hidden by the handler below.
		switch(_guessedAnswer)
		{
			case TOY_ITEM.PLIERS:
			default:
				clueAnimName = "wheel_pliers_exit";
				break;
			case TOY_ITEM.HAMMER:
				clueAnimName = "wheel_hammer_exit";
				break;
		}

		clue.setAnimation(0, clueAnimName, 1f, false, true);
	}

	protected override void _onToolAnimComplete(TrackEntry pTrack)
	{
		if(!_answeredCorrectly) { return; }//skip if not answered correctly

		base._onToolAnimComplete(pTrack);

		// Pliers and hammer names share each case, so both guesses run the same chain.
		switch(pTrack.animation.name)
		{
			case "hammer_pop_in_fif":
			case "pliers_pop_in_fif":
				_rewardVO();
				break;
			case "hammer_wheel_enter_fif":
			case "pliers_wheel_enter_fif":
				_toolClueAction();
				break;
			case "hammer_wheel"://start moving back
			case "pliers_wheel":
				_toolMoveBackStart();
				break;
			case "hammer_wheel_exit_fif":
			case "pliers_wheel_exit_fif":
				_toolMoveBackComplete();
				break;
		}
	}

	protected override void _onClueAnimComplete(TrackEntry pTrack)
	{
		base._onToolAnimComplete(pTrack);

		switch(pTrack.animation.name)
		{
			// Either exit hides the clue; the base timer is set only when the answer was correct.
			case "wheel_pliers_exit":
			case "wheel_hammer_exit":
				clue.visible = false;
				
				if(_answeredCorrectly) { _timer = 1f; }//wait a second before ending the problem
				break;
		}
	}
}
