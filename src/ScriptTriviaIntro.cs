/// <summary>
/// Plays the trivia introduction through a callback queue. The hammer character jumps in, speaks
/// three lines with matching animations and jumps out; then the timer is shown and the round
/// started. Each step advances the queue from its jump or clip completion callback, and _update
/// feeds time to the queue.
/// </summary>
public class ScriptTriviaIntro : Script
{
	protected CallbackQueue _queue;

	public ScriptTriviaIntro(WorldToolTrivia pWorld) : base(pWorld) 
	{
		_queue = new CallbackQueue();
		_queue.add(0.1f, _start);
		_queue.add(0, _startIntroVO);
		_queue.add(0.35f, _placeToolOnTooltrayVO);
		_queue.add(0.35f, _answerBeforeTimeUpVO);
		_queue.add(0.35f, _readySetGoVO);
		_queue.add(0, _removeCharacter);
		// _startRound is last and does not step, so the queue ends there.
		_queue.add(0, _startRound);
	}

	private WorldToolTrivia _worldMode { get { return _world as WorldToolTrivia; } }
	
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

	private void _start()
	{
		_worldMode.hammerChar.jumpIn(()=> { _queue.step(); });
	}

	private void _startIntroVO()
	{
		SoltaRa.instance.sound.stopAllClips();
		_worldMode.hammerChar.setAnimation(0, "VO_51", 1, false, true);
		SoltaRa.instance.sound.playClip("Sound/vo/VO_051", 1, true, false, false, 1).onComplete(()=> { _queue.step(); });
	}

	private void _answerBeforeTimeUpVO()
	{
		_worldMode.hammerChar.setAnimation(0, "VO_309_d", 1, false, true);
		SoltaRa.instance.sound.playClip("Sound/vo/VO_309_d", 1, true, false, false, 1).onComplete(()=> { _queue.step(); });
	}

	private void _placeToolOnTooltrayVO()
	{
		_worldMode.hammerChar.setAnimation(0, "VO_161", 1, false, true);
		SoltaRa.instance.sound.playClip("Sound/vo/VO_161", 1, true, false, false, 1).onComplete(()=> { _queue.step(); });
		// This timer runs apart from the queue, so flashing the question mark neither waits for
		// this clip nor holds up the next step.
		_worldMode.getTweener().timer(1, 0).onComplete(()=> { _worldMode.flashQuestionMark(); });
	}

	private void _readySetGoVO()
	{
		_worldMode.hammerChar.setAnimation(0, "VO_20_c", 1, false, true);
		SoltaRa.instance.sound.playClip("Sound/vo/VO_020_c", 1, true, false, false, 1).onComplete(()=> { _queue.step(); });
	}

	private void _removeCharacter()
	{
		_worldMode.hammerChar.jumpOut(()=> { _queue.step(); });
	}

	private void _startRound()
	{
		// Sends SHOW_TIMER with the key "time" and the value 180 before telling the world to start
		// the round.
		SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.SHOW_TIMER, new object[] { "time", 180 }));
		_worldMode.startRound();
	}
}
