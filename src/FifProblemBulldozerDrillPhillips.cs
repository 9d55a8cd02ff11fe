using System;
using UnityEngine;

//Build Bulldozer Drill Problem for FixItFast
public class FifProblemBulldozerDrillPhillips : FixItFastProblem
{
	//Constructor - call super
	public FifProblemBulldozerDrillPhillips( WorldFixItFast pWorld ) : base( pWorld )
	{
	}

	//Clue vo
	protected override string _clueVO { get { return "Sound/vo/VO_032";}}
	
	#region Problem Init Function
	//Enter Clue
	protected override void _enterClue()
	{
		//Check if clue is already visible
		if( clue.visible )
			return;

		//Set Clue true
		base._enterClue();

		//Call clue enter animation
		clue.setAnimation(0, "dozer_phillips_enter");
	}
	#endregion

	#region Animation
	//Tool move to the clue
	protected override void _toolMoveToClueAnim()
	{
		//Determine which anim to play based on guess
		switch( _guessedAnswer )
		{
			//Drill Enter
		case TOY_ITEM.DRILL:
			//Call tool's clue enter animation
			tool.setAnimation(0, "drill_dozer_enter_fif");
			// Two tools count as correct here; any other guess plays no enter animation, so the
			// sequence would stall.
			break;
			
			//Phillips Enter
		case TOY_ITEM.SCREWDRIVER_PHILLIPS:
			//Call tool's clue enter animation
			tool.setAnimation(0, "phillips_dozer_enter_fif");
			// The Phillips screwdriver enter animation, matched by its case in the tool callback.
			break;
		}
	}

	//Tool play clue animation
	protected override void _toolClueAction()
	{
		//Determine which anim to play based on guess
		switch( _guessedAnswer )
		{
			//Drill Clue 
		case TOY_ITEM.DRILL:
			//Tool clue animation
			tool.setAnimation(0, "drill_dozer");

			//Clue feedback animation
			clue.setAnimation(0, "dozer_drill");
			// The clue feedback is named after the tool used, so the fix shown matches the choice.
			break;

			//Phillips Clue 
		case TOY_ITEM.SCREWDRIVER_PHILLIPS:
			//Tool clue animation
			tool.setAnimation(0, "phillips_dozer");
			
			//Clue feedback animation
			clue.setAnimation(0, "dozer_phillips");
			// The Phillips clue feedback, chosen to match the tool animation above.
			break;
		}
	}

	//Tool move back animation
	protected override void _toolMoveBackAnim()
	{
		// Must cover the same tools as _toolMoveToClueAnim, or the exit never fires
		// _toolMoveBackComplete.
		switch( _guessedAnswer )
		{
			//Drill Move Back 
		case TOY_ITEM.DRILL:
			//Tool Move Back
			tool.setAnimation(0, "drill_dozer_exit_fif");
			// Exit is picked by the guessed tool so the tool callback can match its name.
			break;
			
			//Phillips Move Back 
		case TOY_ITEM.SCREWDRIVER_PHILLIPS:
			//Tool Move Back
			tool.setAnimation(0, "phillips_dozer_exit_fif");
			// The Phillips exit name is listed in the tool callback.
			break;
		}
	}
	#endregion

	//Problem Clue tween to Leave
	public override void problemFinishClueLeave()
	{
		//Problem is read to leave
		_isProblemReadyToLeave = true;
		
		//Determine which anim to play based on guess
		switch( _guessedAnswer )
		{
			//Drill Clue 
		case TOY_ITEM.DRILL:
			//Remove Bulldozer
			clue.setAnimation(0, "dozer_drill_exit");
			// The exit name must be one the clue callback lists, or the clue never hides and the
			// timer never restarts.
			break;
			
			//Phillips Clue 
		default:
			//Remove Bulldozer
			clue.setAnimation(0, "dozer_phillips_exit");
			// Every guess other than the drill leaves through the Phillips exit.
			break;
		}
	}

	#region Animation Complete Callback
	//Callback for tool animation complete
	protected override void _onToolAnimComplete( Spine.TrackEntry pTrack )
	{
		//Check if answered question is incorrect
		if( !_answeredCorrectly )
			return;

		//Call super
		base._onToolAnimComplete( pTrack );
		
		// Names from both tools are handled; pairs of cases share one step.
		switch( pTrack.animation.name )
		{
			//Play reward vo
		case "drill_pop_in_fif":
		// The drill pop-in name is shared with the drill problems; only the registered listener
		// reacts.
		case "phillips_pop_in_fif":
			_rewardVO();
			break;

			//Tool Clue Action
		case "drill_dozer_enter_fif":
		// Either tool arriving at the bulldozer starts its action.
		case "phillips_dozer_enter_fif":
			_toolClueAction();
			break;


			//Tool Move Back Start
		case "drill_dozer":
		// Either action finishing starts the tween back to the start position.
		case "phillips_dozer":
			_toolMoveBackStart();
			break;


			//Tool Move Back Complete
		case "drill_dozer_exit_fif":
		// Either exit finishing puts the tool back on the tray.
		case "phillips_dozer_exit_fif":
			_toolMoveBackComplete();
			break;
		}
	}

	//Clue animation complete callback
	protected override void _onClueAnimComplete( Spine.TrackEntry pTrack )
	{
		//Call super
		base._onToolAnimComplete( pTrack );
		
		//Track Animation
		switch( pTrack.animation.name )
		{
			//Set clue lock is completed
		case "dozer_drill_exit":
		// Both exits chosen in problemFinishClueLeave must be listed here for the clue to hide.
		case "dozer_phillips_exit":
			// Hiding the clue lets the next problem's setup pick a new skin and replay the enter
			// animation.
			clue.visible = false;
			
			// The second timer start, which completes the question now that the leave flag is set.
			if( _answeredCorrectly )
				_timer = _TOOL_ACTION_WAIT_TIME;
			break;
		}
	}
	#endregion
}
