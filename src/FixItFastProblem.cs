using System;
using UnityEngine;

//Abstract class for FixItFast Problem
public abstract class FixItFastProblem : Element
{
	#region Protected Variable
	/// <summary>
	/// Shared world that owns the tool, clue, tweener and workbench tray; every property below
	/// reads through it, so nothing here may run after dispose clears it.
	/// </summary>
	protected WorldFixItFast _world;
	/// <summary>
	/// Only set by handleCorrectAnswer; subclasses switch on it to pick animations, so it is
	/// meaningless before a correct answer arrives.
	/// </summary>
	protected TOY_ITEM _guessedAnswer;
	#endregion

	#region Private Variable
	/// <summary>
	/// Held from giveClueVO until the second clue clip finishes, then invoked once and cleared.
	/// </summary>
	private Action _clueCallback;
	private readonly string[] _clueSkins = new string[] {"wood","color"};
	#endregion

	#region Protected Property
	/// <summary>
	/// Becomes true on a correct answer and false only in _completeQuestion.
	/// </summary>
	protected bool _playing;
	/// <summary>
	/// Selects the branch _handleTimerComplete takes: false means the clue still has to leave, true
	/// means the question can complete.
	/// </summary>
	protected bool _isProblemReadyToLeave;
	/// <summary>
	/// Tool callbacks in every subclass return early while this is false, so no tool step runs
	/// before a correct answer.
	/// </summary>
	protected bool _answeredCorrectly;

	/// <summary>
	/// Counts down in update; zero or less means idle, and reaching zero from above fires
	/// _handleTimerComplete exactly once.
	/// </summary>
	protected float _timer;

	/// <summary>
	/// The timer is started twice per question: once after the tool returns, then again after the
	/// clue exit animation, giving two one-second pauses.
	/// </summary>
	protected const float _TOOL_ACTION_WAIT_TIME = 1.0f;
	protected const float _TOOL_START_X = 0.0f;
	protected const float _TOOL_START_Y = 0.0f;
	/// <summary>
	/// Seconds for each tool tween, both toward the clue and back to the start position.
	/// </summary>
	protected const float _TR_MOVE_TIME = 0.33f;

	//Clue vo
	protected abstract string _clueVO { get; }
	#endregion

	//Constructor
	protected FixItFastProblem( WorldFixItFast pWorld, string id = "FixItFastProblem", float x = 0, float y = 0, float z = 0, float rotX = 0, float rotY = 0, float rotZ = 0, float scale = 1, float scaleX = 1, float scaleY = 1, float scaleZ = 1 ) : base( new ElementProp{ id = id, x = x, y = y, z = z, rotX = rotX, rotY = rotY, rotZ = rotZ, scale = scale, scaleX = scaleX, scaleY = scaleY, scaleZ = scaleZ } )
	{
		// Must be assigned before the listener hookups below, because tool and clue read through
		// _world.
		_world = pWorld;
		_playing = false;

		_isProblemReadyToLeave = false;
		_answeredCorrectly = false;

		// Listeners are shared world objects, so dispose must unhook them or a finished problem
		// keeps reacting to animations.
		tool.animationComplete += _onToolAnimComplete;
		clue.animationComplete += _onClueAnimComplete;

		// Runs inside the base constructor, before any subclass constructor body.
		_setUpProblem();
	}

	#region Property
	//Tracker Tool
	public MultiTool tool { get { return _world.tool; } }

	//Tracker Clue
	public SpineAnimatedElement clue { get { return _world.clue; } }

	//Tracker Tween
	public WMTweener _tween { get { return _world.getTweener(); } }

	//Tracker playing
	public bool playing { get { return _playing; } }
	
	//Tracker answeredCorrectly
	public bool answeredCorrectly { get { return _answeredCorrectly; } }
	#endregion

	//Destructor
	public override void dispose()
	{
		//Remove Listeners
		tool.animationComplete -= _onToolAnimComplete;
		// Unhook before base.dispose and before _world is cleared, since tool and clue read
		// through _world.
		clue.animationComplete -= _onClueAnimComplete;
		
		base.dispose();
		
		_world = null;
		
		_clueCallback = null;
	}

	#region Problem Init Function
	//Set up problems and tool's position
	protected void _setUpProblem()
	{
		//Set Clue on the Stage
		clue.pos.to( 0, 30, 0 );
		
		//Set up the clue if it's not visible
		if( !clue.visible )
			clue.setSkin(SoltaRa.instance.random.getRandomObject( _clueSkins ));
		
		//Set up tool's position
		tool.x = _TOOL_START_X;
	}

	/// <summary>
	/// Subclasses check visibility first so a clue already on screen does not replay its enter
	/// animation.
	/// </summary>
	protected virtual void _enterClue()
	{
		clue.visible = true;
	}

	/// <summary>
	/// The pop-in animation it starts, named "&lt;tool&gt;_pop_in_fif", is what starts the reward
	/// sequence in the subclass tool callbacks.
	/// </summary>
	protected virtual void _enterTool()
	{
		tool.popIn(_guessedAnswer, true);
	}
	#endregion

	#region Animation Sequence Functions
	//Tool move to the clue
	protected virtual void _toolMoveToClueAnim()
	{
	}

	//Tool play clue animation
	protected virtual void _toolClueAction()
	{
	}

	//Tool move back start
	protected void _toolMoveBackStart()
	{
		//Move Tool Back
		_tween.tween(tool, _TR_MOVE_TIME, new WMDictionary<string, float>(){{"x",_TOOL_START_X},{"y",_TOOL_START_Y}});

		//Tool move back animation
		_toolMoveBackAnim();
	}

	//Tool move back animation
	protected virtual void _toolMoveBackAnim()
	{
	}

	//Clue finish animation
	protected virtual void _clueFinishAnim()
	{
	}

	//Tool move back complete
	protected void _toolMoveBackComplete()
	{
		//Delay before next action
		_timer = _TOOL_ACTION_WAIT_TIME;
		
		//Add Tool to world's tray
		_world.workbenchTray.setTool(_guessedAnswer);
		
		//Remove Tool from display
		tool.visible = false;
	}

	//Problem Clue tween to Leave
	public virtual void problemFinishClueLeave(){}

	//Problem play reward vo and tool name vo before animation
	protected virtual void _rewardVO()
	{
		//Play Name VO
		MultiTool.playNameVO(_guessedAnswer).onComplete(() =>
		{
			//Play reward VO and wait until complete
			SoltaRa.instance.sound.playClip(SoltaRa.instance.getRandomRewardVO()).onComplete(_toolMoveToClue);
		});
	}

	//Tool move to the Clue Center
	protected void _toolMoveToClue()
	{
		//Set tool visible
		tool.visible = true;

		//Remove tool from tray
		_world.workbenchTray.removeTool(_guessedAnswer);

		//Tool move to clue animation
		_toolMoveToClueAnim();

		//Tween tool to clue
		_tween.tween(tool, _TR_MOVE_TIME,new WMDictionary<string, float>(){{"x", clue.x},{"y", clue.y}});
	}
		
	//Update FixItFastProblem
	public override void update( float dt )
	{
		//Update Element
		base.update( dt );
		
		//Check if timer is positive
		if( _timer > 0 )
		{
			//Update timer
			_timer -= dt;
			
			//Check if timer is negative
			if( _timer <= 0 )
				_handleTimerComplete();
		}
	}

	//Handle what to do is timer is complete
	protected void _handleTimerComplete()
	{
		//Check if problem is ready to leave
		if( _isProblemReadyToLeave )
			//Complete Question
			_completeQuestion();
		else
		{
			//Clue feedback animation
			problemFinishClueLeave();

			//Pop tool out
			tool.popOut(_guessedAnswer, true);
		}
	}
	#endregion

	#region Animation Complete Callback
	//Callback for tool animation complete
	protected virtual void _onToolAnimComplete( Spine.TrackEntry pTrack )
	{
	}

	//Callback for clue animation complete
	protected virtual void _onClueAnimComplete( Spine.TrackEntry pTrack )
	{
	}
	#endregion

	#region Stop VO
	/// <summary>
	/// Stops every clip, including a clue clip still waiting on its onComplete chain.
	/// </summary>
	public void stopVO()
	{
		SoltaRa.instance.sound.stopAllClips();
	}
	#endregion
	
	#region Problem Clue VO
	//Give clue
	public void giveClue( Action pCallback = null )
	{
		// Shows the clue before its VO so the enter animation and speech start together.
		_enterClue();
		giveClueVO( pCallback );
	}
	
	//Play Animation and Give problem's clue
	public virtual void giveClueVO( Action pCallback = null )
	{
		//Store callback
		_clueCallback = pCallback;
		
		//Play Animation and phrase to give clue
		SoltaRa.instance.sound.playClip( _clueVO ).onComplete(_clueVOSecondPart);
	}
	
	//Second part of Clue VO
	protected virtual void _clueVOSecondPart()
	{
		//Play clue vo based on active clue tool
		switch( _world.activeClueTool )
		{
		// The follow-up line depends on the world's active clue tool, not on this problem; every
		// other tool gets the default line.
		case TOY_ITEM.MEASURING_TAPE:
			SoltaRa.instance.sound.playClip("Sound/vo/VO_040").onComplete( _onClueVOComplete );
			break;
			
		case TOY_ITEM.DRILL:
			SoltaRa.instance.sound.playClip("Sound/vo/VO_314").onComplete( _onClueVOComplete );
			break;
			
			default:
			SoltaRa.instance.sound.playClip("Sound/vo/VO_028").onComplete( _onClueVOComplete );
			break;
		}
	}
	
	//Clue Vo Complete
	protected virtual void _onClueVOComplete()
	{
		//GivCue complete
		_onClueComplete();
	}

	//Handle clue is complete
	protected virtual void _onClueComplete()
	{
		//Check if callback is not null
		if( _clueCallback != null )
		{
			//Call callback
			_clueCallback();
			
			//Remove Callback
			_clueCallback = null;
		}
	}
	#endregion

	//Play tool vo, pop in tool
	public void handleCorrectAnswer( TOY_ITEM pTool )
	{
		//Store answered question correct
		_answeredCorrectly = true;

		//Store guessed answer
		_guessedAnswer = pTool;
		
		//Store play this question
		_playing = true;

		//Stop VO
		stopVO();

		//Enter Tool
		_enterTool();

		//Play SFX_APP_21
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_21");
	}

	//Complete question
	protected void _completeQuestion()
	{
		// Cleared before notifying the world, so playing already reads false when the world
		// reacts.
		_playing = false;

		// Always reports true; a question only reaches here after a correct answer has run its
		// full sequence.
		_world.completeQuestion(true);
	}
}
