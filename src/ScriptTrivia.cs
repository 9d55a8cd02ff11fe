/// <summary>
/// Runs one trivia question as a small state machine. The constructor's NONE state cascades through
/// START and CLUE to ACCEPT_GUESSES, asking the world for a clue and turning on event handling.
/// While guesses are accepted, each tool attached on the tray is recorded as the guess. CORRECT and
/// INCORRECT hand that guess to the world, and a checkmark element can be shown for a fixed time
/// that _update counts down.
/// </summary>
public class ScriptTrivia : Script
{
	protected enum _SCRIPT_STATE
	{
		NONE,
		START,
		CLUE,
		ACCEPT_GUESSES,
		CORRECT,
		INCORRECT
	}
	protected _SCRIPT_STATE _state;
	protected TOY_ITEM _guessedTool;
	protected WorldToolTrivia.TOOL_CLUE _currentClue;

	protected Element _checkmark;
	private float _checkmarkTimer;
	private const float _CHECKMARK_SHOW_TIME = 1;

	public ScriptTrivia(WorldToolTrivia pWorld) : base(pWorld)
	{
		_setScriptState(_SCRIPT_STATE.NONE);
		_guessedTool = TOY_ITEM.NONE;
		// Starts at scale 0, so it stays hidden until showCheckmark bounces it in.
		_checkmark = _world.addElement(new Element(new ElementProp() { sprite = Manifest.Sprite.checkmark, x = -290, y = -130, z = -1, scale = 0 }), World.WORLD_POSITION.BACK);
		_checkmarkTimer = 0;
	}

	protected WorldToolTrivia _worldMode { get { return _world as WorldToolTrivia; } }

	public override void dispose()
	{
		base.dispose();

		_checkmark = null;
	}

	public void setScriptClue()
	{
		_setScriptState(_SCRIPT_STATE.CLUE);
	}

	/// <summary>
	/// Asks the world for a new clue and goes straight to ACCEPT_GUESSES without passing through
	/// the CLUE state.
	/// </summary>
	public void setSameScriptClue()
	{
		_currentClue = _worldMode.giveClue();
		_setScriptState(_SCRIPT_STATE.ACCEPT_GUESSES);
	}

	protected virtual void _setScriptState(_SCRIPT_STATE pState)
	{
		_state = pState;

		switch(_state)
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
				_setScriptQueueEvents();
				_worldMode.handleIncorrectAnswer(_guessedTool);
				break;
		}
	}

	protected override void _handleScriptStepToolTray(TOY_ITEM pItem , TOY_EVENT pEvent , float pValue)
	{
		switch(pEvent)
		{
			case TOY_EVENT.ATTACHED:
				switch(_state)
				{
					case _SCRIPT_STATE.ACCEPT_GUESSES:
						// Each attach overwrites the previous guess; attaches in other states are
						// ignored.
						_guessedTool = pItem;
						break;
				}
				break;

			case TOY_EVENT.DETACHED:
				break;
		}
	}

	protected override void _handleScriptStepChassisRecess(CHASSIS_SENDER pSender , CHASSIS_ITEM pItem , TOY_EVENT pEvent , float pValue)
	{
	}

	protected override void _update(float dt)
	{
		base._update(dt);

		if(_checkmarkTimer > 0)
		{
			_checkmarkTimer -= dt;

			if(_checkmarkTimer <= 0) _hideCheckmark();
		}
	}

	public virtual void showCheckmark()
	{
		// Example: with _CHECKMARK_SHOW_TIME at 1 and a dt of 0.25 per update, _update hides the
		// checkmark on the fourth update.
		_checkmarkTimer = _CHECKMARK_SHOW_TIME;
		_checkmark.alpha = 1;
		WMTweenUtils.easeRockBounceIn(_checkmark, _world.getTweener(), 15, true, 0, 1);
	}

	protected virtual void _hideCheckmark()
	{
		WMTweenUtils.easeBounceOut(_checkmark, _world.getTweener(), false, 0, false);
	}
}
