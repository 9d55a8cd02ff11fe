/// <summary>
/// Plays a trivia hint as a CallbackQueue of steps chosen by how many hints were already given.
/// Most steps advance the queue themselves or pass _queue.step as the completion callback of a
/// voice clip or the clue, so the next step waits for the current one. update feeds time to the
/// queue unless the hint was stopped. The first two hints end by telling the world the hint is
/// finished, and the third also starts a new question.
/// </summary>
public class TriviaHint : Element
{
	protected WorldToolTrivia _world;


	protected CallbackQueue _queue;

	private bool _paused;

	private const int _FLASH_NUM = 3;
	private const float _FLASH_TIME = 0.5f;


	public TriviaHint(WorldToolTrivia pWorld) : base(new ElementProp(){id="TriviaHint"})
	{
		_world = pWorld;

		_queue = new CallbackQueue();

		_paused = false;
	}

	public override void dispose()
	{
		base.dispose();

		_world = null;

		_queue.dispose();
		_queue = null;
	}

	public override void update(float dt)
	{
		base.update(dt);

		// Once stopped, no queued step runs, because the queue no longer receives time.
		if(_paused) { return; }

		_queue.update(dt);
	}

	public void show(int pHintsGiven)
	{
		// Clears any playing clip first so the hint's voice lines are not drowned out.
		SoltaRa.instance.sound.stopAllClips();
		// With 0 hints given, the clue is repeated and the tool tray is highlighted, then
		// unhighlighted. With 1, the correct tool is shown with a ding before the clue repeats.
		// With 2, the tool is shown and the question is skipped. Any other count queues nothing.
		switch(pHintsGiven)
		{
			case 0:
				_queue.add(0f, _giveClueVO);
				_queue.add(0.35f, _placeToolOnTooltrayVO);
				_queue.add(0f, _highlightTooltray);
				_queue.add(3f, _stopHighlightTooltray);
				_queue.add(0f, _endHint);
				break;
			case 1:
				_queue.add(0.35f, _watchCloselyVO);
				_queue.add(0f, _showAnswer);
				_queue.add(0f, _dingSfx);
				_queue.add(3.5f, _hideAnswer);
				_queue.add(0f, _giveClueVO);
				_queue.add(0f, _endHint);
				break;
			case 2:
				_queue.add(0f, _thisIsToolWeWereLookingForVO);
				_queue.add(0f, _showAnswer);
				_queue.add(0.6f, _letsTryAnotherVO);
				_queue.add(0f, _hideAnswer);
				_queue.add(0f, _skipQuestion);
				break;
		}
	}

	/// <summary>
	/// Pauses the queue rather than clearing it, then restores the scene: tool hidden, clue shown
	/// and stopped, and tray highlight and treatment off.
	/// </summary>
	public void stop()
	{
		SoltaRa.instance.sound.stopAllClips();

		_paused = true;

		_world.tool.visible = false;
		_world.clue.visible = true;

		_world.clue.stop();

		_world.workbenchTray.toggleHighlight(false);
		_world.workbenchTray.toggleTreatment(false);
	}

	private void _giveClueVO()
	{
		_world.clue.giveClueVO(_queue.step);
	}

	private void _placeToolOnTooltrayVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_162").onComplete(_queue.step);
	}

	private void _highlightTooltray()
	{
		_world.workbenchTray.toggleHighlight(true);
		_queue.step();
	}

	private void _stopHighlightTooltray()
	{
		_world.workbenchTray.toggleHighlight(false);
		_queue.step();
	}

	private void _watchCloselyVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_163").onComplete(_queue.step);
	}

	private void _dingSfx()
	{
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_05").onComplete(_queue.step);
	}

	private void _funFactVO()
	{
		_world.clue.giveFunFact(_queue.step);
	}

	private void _thisIsToolWeWereLookingForVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_044").onComplete(_queue.step);
	}

	private void _showAnswer()
	{
		_world.clue.visible = false;
		// Pops in the tool the active clue refers to, so the player sees the answer while the clue
		// is hidden.
		_world.tool.popIn(_world.activeClueTool, true);
		_queue.step();
	}

	private void _letsTryAnotherVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_047").onComplete(_queue.step);
	}

	private void _hideAnswer()
	{
		_world.clue.visible = true;
		_world.tool.popOut(_world.activeClueTool, true);
		_queue.step();
	}

	private void _endHint()
	{
		_world.finishHint();
	}

	private void _skipQuestion()
	{
		_world.finishHint();
		// Finishing the hint comes before adding the next question.
		_world.addNewQuestion();
	}
}
