/*
 * Fix-it-fast problem for the train and tape, driven by Spine animation completion events. Once
 * the answer is correct, each finished tool animation starts the next step. Pop-in leads to the
 * reward voice, the enter animation to the clue action, the action to moving back, and the exit to
 * completing the move back. When the clue's own exit animation ends, the clue is hidden and, only
 * on a correct answer, the base timer is set. Every step uses the same tool animations because one
 * tool fits.
 */
using Spine;

public class FifProblemTrainTape : FixItFastProblem
{
	public FifProblemTrainTape(WorldFixItFast pWorld) : base(pWorld, "FixItFastProblem") { }

	protected override string _clueVO { get { return "Sound/vo/VO_039"; } }

	protected override void _enterClue()
	{
		if(clue.visible) { return; }//skip if already playing

		base._enterClue();

		clue.setAnimation(0, "train_tape_enter", 1f, false, true);
	}

	protected override void _toolMoveToClueAnim()
	{
		tool.setAnimation(0, "tape_train_enter_fif", 1f, false, true);
	}

	protected override void _toolClueAction()
	{
		// Tool and clue animations start together so both show the same fix.
		tool.setAnimation(0, "tape_train", 1f, false, true);

		clue.setAnimation(0, "train_tape", 1f, false, true);
	}

	protected override void _toolMoveBackAnim()
	{
		tool.setAnimation(0, "tape_train_exit_fif", 1f, false, true);
	}

	public override void problemFinishClueLeave()
	{
		_isProblemReadyToLeave = true;

		clue.setAnimation(0, "train_tape_exit", 1f, false, true);
	}

	protected override void _onToolAnimComplete(TrackEntry pTrack)
	{
		// A wrong answer therefore stops the whole chain, since every later step is started from
		// this handler.
		if(!_answeredCorrectly) { return; }//skip if not answered correctly

		base._onToolAnimComplete(pTrack);

		switch(pTrack.animation.name)
		{
			case "tape_pop_in_fif":
				_rewardVO();
				break;
			case "tape_train_enter_fif":
				_toolClueAction();
				break;
			case "tape_train"://start moving back
				_toolMoveBackStart();
				break;
			case "tape_train_exit_fif":
				_toolMoveBackComplete();
				break;
		}
	}

	protected override void _onClueAnimComplete(TrackEntry pTrack)
	{
		base._onToolAnimComplete(pTrack);

		switch(pTrack.animation.name)
		{
			case "train_tape_exit":
				clue.visible = false;

				if(_answeredCorrectly) { _timer = 1f; }//wait a second before ending the problem
				break;
		}
	}
}
