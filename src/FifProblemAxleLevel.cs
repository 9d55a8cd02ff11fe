using System;
using UnityEngine;

//Build Axle Level Problem for FixItFast
public class FifProblemAxleLevel : FixItFastProblem
{
	//Constructor - call super
	public FifProblemAxleLevel( WorldFixItFast pWorld ) : base( pWorld )
	{
	}
	
	//Clue vo
	protected override string _clueVO { get { return "Sound/vo/VO_058"; } }
	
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
		clue.setAnimation(0, "axle_level_enter");
	}
	#endregion
	
	#region Animation
	//Tool move to the clue
	protected override void _toolMoveToClueAnim()
	{
		//Call tool's level enter animation
		tool.setAnimation(0, "level_axle_enter_fif");
	}
	
	//Tool play clue animation
	protected override void _toolClueAction()
	{
		//Tool clue animation
		tool.setAnimation(0, "level_axle");
		
		//Clue feedback animation
		clue.setAnimation(0, "axle_level");
	}
	
	//Tool move back animation
	protected override void _toolMoveBackAnim()
	{
		// Completion of this animation ends the return trip and is routed to
		// _toolMoveBackComplete.
		tool.setAnimation(0, "level_axle_exit_fif");
	}
	#endregion
	
	//Problem Clue tween to Leave
	public override void problemFinishClueLeave()
	{
		//Problem is read to leave
		_isProblemReadyToLeave = true;
		
		//Tween clue to leave
		clue.setAnimation(0, "axle_level_exit");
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
		
		// Steps are driven by animation names: pop-in, then enter, then action, then exit.
		// Renaming any Spine animation breaks the chain at that step.
		switch( pTrack.animation.name )
		{
		//Play reward vo
		case "level_pop_in_fif":
			_rewardVO();
			break;
			
			//Tool Clue Action
		case "level_axle_enter_fif":
			_toolClueAction();
			break;
			
			
			//Tool Move Back Start
		case "level_axle":
			_toolMoveBackStart();
			break;
			
			
			//Tool Move Back Complete
		case "level_axle_exit_fif":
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
		case "axle_level_exit":
			// Hiding the clue lets the next problem's _setUpProblem pick a new skin and _enterClue
			// play the enter animation again.
			clue.visible = false;
			
			// This second timer start leads to _completeQuestion, since problemFinishClueLeave has
			// already set the leave flag.
			if( _answeredCorrectly )
				_timer = _TOOL_ACTION_WAIT_TIME;
			break;
		}
	}
	#endregion
}
