/*
 * Fix-it-fast problem for a truck that accepts either the drill or the Phillips screwdriver. At
 * each step, _guessedAnswer is mapped to the animation names for that tool. A guess matching
 * neither tool plays no tool animation, so no completion event arrives to move the sequence on.
 * After a correct answer, finished tool animations advance the chain: pop-in to reward voice,
 * enter to clue action, action to moving back, exit to completing the move back.
 */
using Spine;

public class FifProblemTruckDrillPhillips : FixItFastProblem
{
	public FifProblemTruckDrillPhillips(WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem") { }

	protected override string _clueVO { get { return "Sound/vo/VO_034"; } }

	protected override void _enterClue()
	{
		if(clue.visible) { return; }//skip if already playing

		base._enterClue();

		clue.setAnimation(0, "truck_phillips_enter", 1f, false, true);
	}

	protected override void _toolMoveToClueAnim()
	{
		string toolAnimName = null;

		switch(_guessedAnswer)
		{
			case TOY_ITEM.DRILL:
				toolAnimName = "drill_truck_enter_fif";
				break;
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
				toolAnimName = "phillips_truck_enter_fif";
				break;
		}

		if(toolAnimName != null) { tool.setAnimation(0, toolAnimName, 1f, false, true); }
	}

	protected override void _toolClueAction()
	{
		// Names are paired per guess. For example, a drill guess plays drill_truck on the tool and
		// truck_drill on the clue. With no match, neither animation plays.
		string toolAnimName = null, clueAnimName = null;

		switch(_guessedAnswer)
		{
			case TOY_ITEM.DRILL:
				toolAnimName = "drill_truck";
				clueAnimName = "truck_drill";
				break;
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
				toolAnimName = "phillips_truck";
				clueAnimName = "truck_phillips";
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
			case TOY_ITEM.DRILL:
				toolAnimName = "drill_truck_exit_fif";
				break;
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
				toolAnimName = "phillips_truck_exit_fif";
				break;
		}

		if(toolAnimName != null) { tool.setAnimation(0, toolAnimName, 1f, false, true); }
	}

	public override void problemFinishClueLeave()
	{
		_isProblemReadyToLeave = true;

		string clueAnimName = null;

		// Unlike the other steps, this falls back to the Phillips exit. The clue always leaves,
		// even for a guess that matched neither tool, so the exit handler below still hides it.
		switch(_guessedAnswer)
		{
			case TOY_ITEM.DRILL:
				clueAnimName = "truck_drill_exit";
				break;
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
			default:
				clueAnimName = "truck_phillips_exit";
				break;
		}

		clue.setAnimation(0, clueAnimName, 1f, false, true);
	}

	protected override void _onToolAnimComplete(TrackEntry pTrack)
	{
		if(!_answeredCorrectly) { return; }//skip if not answered correctly

		base._onToolAnimComplete(pTrack);

		// Both tools' animation names lead to the same step, so one handler serves either guess.
		switch(pTrack.animation.name)
		{
			case "phillips_pop_in_fif":
			case "drill_pop_in_fif":
				_rewardVO();
				break;
			case "phillips_truck_enter_fif":
			case "drill_truck_enter_fif":
				_toolClueAction();
				break;
			case "phillips_truck"://start moving back
			case "drill_truck":
				_toolMoveBackStart();
				break;
			case "phillips_truck_exit_fif":
			case "drill_truck_exit_fif":
				_toolMoveBackComplete();
				break;
		}
	}

	protected override void _onClueAnimComplete(TrackEntry pTrack)
	{
		base._onToolAnimComplete(pTrack);

		switch(pTrack.animation.name)
		{
			// Either exit hides the clue; the base timer is set only on a correct answer.
			case "truck_drill_exit":
			case "truck_phillips_exit":
				clue.visible = false;
				
				if(_answeredCorrectly) { _timer = 1f; }//wait a second before ending the problem
				break;
		}
	}
}
