/// <summary>
/// Plays the feedback for a wrong trivia answer as a callback queue whose length depends on the
/// world's incorrectTracker. A first miss shows the chosen tool, says its name and asks for a
/// retry. A second miss adds a hint and a fun fact. A third reveals the right tool, adds to the
/// score and moves to another question. Each step calls _queue.step() when its clip, pop or fun
/// fact completes, which is what moves the queue on. The last step of each sequence hands control
/// back to the world and does not step.
/// </summary>
public class ScriptTriviaIncorrect : Script
{
	protected CallbackQueue _queue;

	public ScriptTriviaIncorrect(WorldToolTrivia pWorld) : base(pWorld) 
	{
		// Cuts any clip still playing, so the feedback does not overlap it.
		SoltaRa.instance.sound.stopAllClips();
		_queue = new CallbackQueue();
		// A tracker value other than 1, 2 or 3 leaves the queue empty, so this script does
		// nothing.
		switch(_worldMode.incorrectTracker)
		{
			case 1:
				_queue.add(0, _showIncorrectTool);
				_queue.add(0, _incorrectToolNameVO);
				_queue.add(0.35f, _incorrectSfx);
				_queue.add(0.3f, _hideIncorrectTool);
				_queue.add(0.35f, _tryAgainVO);
				_queue.add(0.35f, _finishScriptRepeatQuestion);
				break;

			case 2:
				_queue.add(0, _showIncorrectTool);
				_queue.add(0, _incorrectToolNameVO);
				_queue.add(0.35f, _incorrectSfx);
				_queue.add(0.35f, _notItVO);
				_queue.add(0.3f, _hideIncorrectTool);
				_queue.add(0.35f, _heresAHintVO);
				_queue.add(0.35f, _funFactVO);
				_queue.add(0.35f, _tryAgainVO);
				_queue.add(0.35f, _finishScriptRepeatQuestion);
				break;

			case 3:
				_queue.add(0, _showIncorrectTool);
				_queue.add(0, _incorrectToolNameVO);
				_queue.add(0.35f, _incorrectSfx);
				_queue.add(0.35f, _notItVO);
				_queue.add(0.3f, _hideIncorrectTool);
				_queue.add(0.35f, _thisIsTheToolVO);
				_queue.add(0.35f, _revealAnswer);
				_queue.add(0.35f, _removeAnswer);
				_queue.add(0.35f, _letsTryAnotherQuestionVO);
				_queue.add(0.6f, _finishScriptCompleteQuestion);
				break;
		}
	}

	private WorldToolTrivia _worldMode { get { return _world as WorldToolTrivia; } }
	private Clue _clue { get { return _worldMode.clue; } }
	private MultiTool _tool { get { return _worldMode.tool; } }

	public override void dispose()
	{
		base.dispose();

		_queue.dispose();
		_queue = null;
	}

	protected override void _update(float dt)
	{
		base._update(dt);

		_queue.update(dt);
	}

	private void _showIncorrectTool()
	{
		// The clue is hidden while the guessed tool is shown, and _hideIncorrectTool makes it
		// visible again.
		_clue.visible = false;
		_tool.popIn(_worldMode.lastSelectedTool, true);
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_11", 1, true, false, false, 1).onComplete(()=> { _queue.step(); });
	}

	private void _incorrectToolNameVO()
	{
		MultiTool.playNameVO(_worldMode.lastSelectedTool).onComplete(()=> { _queue.step(); });
	}

	private void _incorrectSfx()
	{
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_26", 1, true, false, false, 1).onComplete(()=> { _queue.step(); });
	}

	/// <summary>
	/// Steps immediately, because the pop-out's completion is not awaited.
	/// </summary>
	private void _hideIncorrectTool()
	{
		_clue.visible = true;
		_tool.popOut(_worldMode.lastSelectedTool, true);
		_queue.step();
	}

	private void _tryAgainVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_042", 1, true, false, false, 1).onComplete(()=> { _queue.step(); });
	}

	private void _notItVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_043", 1, true, false, false, 1).onComplete(()=> { _queue.step(); });
	}

	private void _heresAHintVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_163", 1, true, false, false, 1).onComplete(()=> { _queue.step(); });
	}

	private void _funFactVO()
	{
		_clue.giveFunFact(()=> { _queue.step(); });
	}

	private void _thisIsTheToolVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_044", 1, true, false, false, 1).onComplete(()=> { _queue.step(); });
	}

	private void _revealAnswer()
	{
		// Stops the previous clip, so the correct tool's name does not overlap the earlier voice
		// line.
		SoltaRa.instance.sound.stopAllClips();
		_clue.visible = false;
		_tool.popIn(_worldMode.activeClueTool, true);
		MultiTool.playNameVO(_worldMode.activeClueTool).onComplete(()=> { _queue.step(); });
	}

	private void _removeAnswer()
	{
		_tool.popOut(_worldMode.activeClueTool, true);
		_queue.step();
	}

	private void _letsTryAnotherQuestionVO()
	{
		// Adds 1 to the stored score on the third miss, before the closing voice line.
		SoltaRa.instance.modifyInt(CLOUD.INT_SCORE, 1);
		SoltaRa.instance.sound.playClip("Sound/vo/VO_047", 1, true, false, false, 1).onComplete(()=> { _queue.step(); });
	}

	private void _finishScriptRepeatQuestion()
	{
		_worldMode.giveClueAgain();
	}

	private void _finishScriptCompleteQuestion()
	{
		_worldMode.completeQuestion();
	}
}
