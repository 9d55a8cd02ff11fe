/*
 * Holds one Fix It Fast question as a state machine driven by _setScriptState. Setting NONE
 * cascades in a single call through START and CLUE, where the world gives a clue, into
 * ACCEPT_GUESSES. While guesses are accepted, a tool attached on the tool tray is recorded as the
 * guess, and subclasses move to CORRECT or INCORRECT, which pass that tool to the world. A
 * checkmark element sits at scale 0 until showCheckmark bounces it in; _update then counts down
 * one second and bounces it out.
 */
using UnityEngine;

public class ScriptFixItFast : Script
{
	protected _SCRIPT_STATE _state;

	protected TOY_ITEM _guessedTool;
	protected WorldFixItFast.TOOL_CLUE _currentClue;

	protected Element _checkmark;
	private float _checkmarkTimer;
	private const float _CHECKMARK_SHOW_TIME = 1.0f;

	public ScriptFixItFast(WorldFixItFast pWorld) : base(pWorld)
	{
		// Because this runs inside the constructor, the whole cascade, including the world's
		// giveClue call, completes before the lines below and before any subclass constructor
		// body.
		_setScriptState(_SCRIPT_STATE.NONE);

		_guessedTool = TOY_ITEM.NONE;
		// Added at scale 0, the checkmark stays invisible until showCheckmark tweens it in.
		_checkmark = _world.addElement<Element> (new Element (new ElementProp () {
			sprite = Manifest.Sprite.checkmark,
			x = -290,
			y = -130,
			z = -1,
			scale = 0
		}), World.WORLD_POSITION.BACK);
		_checkmarkTimer = 0;
	}

	protected WorldFixItFast _worldMode { get { return _world as WorldFixItFast; } }

	//////////////////////////////////////////////////////////////////
	// OVERRIDES
	//////////////////////////////////////////////////////////////////
	public override void dispose()
	{
		base.dispose ();
		_checkmark = null;
	}

	//////////////////////////////////////////////////////////////////
	// SCRIPTING IT UP
	//////////////////////////////////////////////////////////////////
	public void setScriptClue()
	{
		_setScriptState(_SCRIPT_STATE.CLUE);
	}
	
	/// <summary>
	/// Asks the world for a clue directly and jumps to ACCEPT_GUESSES. Unlike setScriptClue, it
	/// still reaches the world when a subclass overrides _setScriptState to only store the state.
	/// </summary>
	public void setSameScriptClue()
	{
		_currentClue = _worldMode.giveClue();
		_setScriptState(_SCRIPT_STATE.ACCEPT_GUESSES);
	}

	/// <summary>
	/// States chain by recursion: NONE, START and CLUE each immediately set the next state, so only
	/// ACCEPT_GUESSES, CORRECT and INCORRECT are states the script rests in.
	/// </summary>
	protected virtual void _setScriptState(_SCRIPT_STATE pState)
	{
		_state = pState;
		
		switch (_state) 
		{
			case _SCRIPT_STATE.NONE:
				_setScriptState(_SCRIPT_STATE.START);
				break;
			
			case _SCRIPT_STATE.START:
				_setScriptState(_SCRIPT_STATE.CLUE);
				break;
				
			case _SCRIPT_STATE.CLUE:
				_currentClue = _worldMode.giveClue();
				_setScriptState(_SCRIPT_STATE.ACCEPT_GUESSES);
				break;

			case _SCRIPT_STATE.ACCEPT_GUESSES:
				_setScriptHandleEvents();
				break;
				
			case _SCRIPT_STATE.CORRECT:
				_worldMode.handleCorrectAnswer(_guessedTool);
				break;
				
			case _SCRIPT_STATE.INCORRECT:
				// Only the wrong-answer branch switches event handling back to queuing, and it
				// does so before the world reacts to the wrong tool.
				_setScriptQueueEvents();
				_worldMode.handleIncorrectAnswer(_guessedTool);
				break;
		}
	}

	//////////////////////////////////////////////////////////////////
	// VIRTUALS
	//////////////////////////////////////////////////////////////////
	protected override void _handleScriptStepToolTray(TOY_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		// The base handler only records the attached tool as the guess while guesses are accepted;
		// detaching and other events do nothing.
		switch (pEvent) 
		{
			case TOY_EVENT.ATTACHED:
				switch (_state) 
				{
					case _SCRIPT_STATE.ACCEPT_GUESSES:
						_guessedTool = pItem;
						break;
				}
				break;
			
			case TOY_EVENT.DETACHED:
				break;
				
			default:
				break;
		}
	}
	
	protected override void _handleScriptStepChassisRecess(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue) { }

	protected override void _update (float dt)
	{
		base._update (dt);

		// The countdown runs only while the timer is positive, so the hide fires exactly once. For
		// example, 1.0 minus frames of 0.4, 0.4 and 0.3 reaches -0.1 on the third frame.
		if (_checkmarkTimer > 0) 
		{ 
			_checkmarkTimer -= dt;

			if(_checkmarkTimer <= 0)
			{
				_hideCheckmark();
			}
		}
	}

	public virtual void showCheckmark()
	{
		// Calling this again while the checkmark is showing resets the timer to the full second.
		_checkmarkTimer = _CHECKMARK_SHOW_TIME;
		_checkmark.alpha = 1;
		WMTweenUtils.easeRockBounceIn (_checkmark, _world.getTweener (), 15, true, 0);
	}

	protected virtual void _hideCheckmark()
	{
		WMTweenUtils.easeBounceOut (_checkmark, _world.getTweener ());
	}

	protected enum _SCRIPT_STATE { NONE, START, CLUE, ACCEPT_GUESSES, CORRECT, INCORRECT }
}
