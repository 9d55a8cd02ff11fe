using System;
using UnityEngine;

//Build Birdhouse Pliers Problem for FixItFast
public class FifProblemBirdhousePliers : FixItFastProblem
{
	//Constructor - call super
	public FifProblemBirdhousePliers( WorldFixItFast pWorld ) : base( pWorld )
	{
	}

	//Clue vo
	protected override string _clueVO { get { return "Sound/vo/VO_056";}}
	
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
		clue.setAnimation(0, "birdhouse_pliers_enter");
	}
	#endregion

	#region Animation
	//Tool move to the clue
	protected override void _toolMoveToClueAnim()
	{
		//Determine which anim to play based on guess
		switch( _guessedAnswer )
		{
			//Pliers Enter
		case TOY_ITEM.PLIERS:
			//Set tool enter animation
			tool.setAnimation(0, "pliers_birdhouse_enter_fif");
			// Two tools count as correct here; any other guess plays no enter animation, so the
			// sequence would stall.
			break;
			
			//Hammer Enter
		case TOY_ITEM.HAMMER:
			//Set tool enter animation
			tool.setAnimation(0, "hammer_birdhouse2_enter_fif");
			// The hammer uses the "birdhouse2" animation set, kept apart from the birdhouse hammer
			// problem's set.
			break;
		}
	}

	//Tool play clue animation
	protected override void _toolClueAction()
	{
		//Determine which anim to play based on guess
		switch( _guessedAnswer )
		{
			//Pliers Clue 
		case TOY_ITEM.PLIERS:
			//Tool clue animation
			tool.setAnimation(0, "pliers_birdhouse");

			//Clue feedback animation
			clue.setAnimation(0, "birdhouse_pliers");
			// Clue feedback changes with the tool so the fix shown matches the tool picked.
			break;

			//Hammer Clue 
		case TOY_ITEM.HAMMER:
			//Tool clue animation
			tool.setAnimation(0, "hammer_birdhouse2");
			
			//Clue feedback animation
			clue.setAnimation(0, "birdhouse2_hammer");
			// The clue animation is "birdhouse2_hammer", paired with the tool's
			// "hammer_birdhouse2".
			break;
		}
	}

	//Tool move back animation
	protected override void _toolMoveBackAnim()
	{
		// Must cover the same tools as _toolMoveToClueAnim, or the exit animation never fires
		// _toolMoveBackComplete.
		switch( _guessedAnswer )
		{
			//Pliers Move Back 
		case TOY_ITEM.PLIERS:
			//Tool Move Back
			tool.setAnimation(0, "pliers_birdhouse_exit_fif");
			// Exit is picked by the guessed tool so the tool callback can match its name.
			break;
			
			//Hammer Move Back 
		case TOY_ITEM.HAMMER:
			//Tool Move Back
			tool.setAnimation(0, "hammer_birdhouse2_exit_fif");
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
			//Hammer Clue 
		case TOY_ITEM.HAMMER:
			//Remove Birdhouse
			clue.setAnimation(0, "birdhouse_hammer_exit");
			// The exit name must be one the clue callback lists, or the clue never hides and the
			// timer never restarts.
			break;
			
			//Pliers Clue 
		default:
			//Remove Birdhouse
			clue.setAnimation(0, "birdhouse_pliers_exit");
			// Every guess other than the hammer, including pliers, leaves through the pliers exit.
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
		case "pliers_pop_in_fif":
		// The hammer's pop-in name is shared with other hammer problems; only the registered
		// listener reacts.
		case "hammer_pop_in_fif":
			_rewardVO();
			break;

			//Tool Clue Action
		case "pliers_birdhouse_enter_fif":
		// The "birdhouse2" names keep these steps apart from the birdhouse hammer problem.
		case "hammer_birdhouse2_enter_fif":
			_toolClueAction();
			break;


			//Tool Move Back Start
		case "pliers_birdhouse":
		// Either tool's action finishing starts the tween back to the start position.
		case "hammer_birdhouse2":
			_toolMoveBackStart();
			break;


			//Tool Move Back Complete
		case "pliers_birdhouse_exit_fif":
		// Either exit finishing puts the tool back on the tray.
		case "hammer_birdhouse2_exit_fif":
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
		case "birdhouse_pliers_exit":
		// Both exits chosen in problemFinishClueLeave must be listed here for the clue to hide.
		case "birdhouse_hammer_exit":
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
