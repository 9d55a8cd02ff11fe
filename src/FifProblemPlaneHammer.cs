using System;
using UnityEngine;

//Build Plane Hammer Problem for FixItFast
public class FifProblemPlaneHammer : FixItFastProblem
{
	//Constructor - call super
	public FifProblemPlaneHammer( WorldFixItFast pWorld ) : base( pWorld )
	{
	}

	//Clue vo
	protected override string _clueVO { get { return "Sound/vo/VO_045"; } }
	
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
		clue.setAnimation(0, "plane_hammer_enter");
	}
	#endregion

	#region Animation
	//Tool move to the clue
	protected override void _toolMoveToClueAnim()
	{
		//Call tool's hammer enter animation
		tool.setAnimation(0, "hammer_plane_enter_fif");
	}

	//Tool play clue animation
	protected override void _toolClueAction()
	{
		//Tool clue animation
		tool.setAnimation(0, "hammer_plane");

		//Clue feedback animation
		clue.setAnimation(0, "plane_hammer");
	}

	//Tool move back animation
	protected override void _toolMoveBackAnim()
	{
		// Completion of this animation ends the return trip and is routed to
		// _toolMoveBackComplete.
		tool.setAnimation(0, "hammer_plane_exit_fif");
	}
	#endregion

	//Problem Clue tween to Leave
	public override void problemFinishClueLeave()
	{
		//Problem is read to leave
		_isProblemReadyToLeave = true;
		
		//Tween clue to leave
		clue.setAnimation(0, "plane_hammer_exit");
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
		
		// Each case must match a Spine animation name exactly, or the sequence stops at that step.
		switch( pTrack.animation.name )
		{
			//Play reward vo
		case "hammer_pop_in_fif":
			_rewardVO();
			break;

			//Tool Clue Action
		case "hammer_plane_enter_fif":
			_toolClueAction();
			break;


			//Tool Move Back Start
		case "hammer_plane":
			_toolMoveBackStart();
			break;


			//Tool Move Back Complete
		case "hammer_plane_exit_fif":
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
		case "plane_hammer_exit":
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
