/*
 * Runs when time runs out in the last round: a buzzer, a time-up line and a game-over line run in
 * order through a CallbackQueue updated each frame, each advancing when its clip ends. Instead of
 * restarting the round, the final step dispatches the PLAY_AGAIN_OPEN flow event.
 */
using UnityEngine;

public class ScriptFixItFastTimeUpLastRound : Script
{
	protected CallbackQueue _queue;

	public ScriptFixItFastTimeUpLastRound(WorldFixItFast pWorld) : base(pWorld)
	{
		_queue = new CallbackQueue();

		_queue.add (0, _playBuzzer);
		_queue.add (0.25f, _timeUpVO);
		_queue.add (0.25f, _gameOverVO);
		_queue.add (0, _finish);
	}
	
	//////////////////////////////////////////////////////////////////
	// OVERRIDES
	//////////////////////////////////////////////////////////////////
	public override void dispose()
	{
		base.dispose();
		
		_queue.dispose ();
		_queue = null;
	}
	
	protected override void _update(float dt)
	{
		base._update (dt);
		_queue.update (dt);
	}
	
	//////////////////////////////////////////////////////////////////
	// TIME UP QUEUE
	//////////////////////////////////////////////////////////////////
	private void _playBuzzer()
	{
		SoltaRa.instance.sound.playClip ("Sound/sfx/SFX_APP_25").onComplete (_queue.step);
	}
	
	private void _timeUpVO()
	{
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_062").onComplete (_queue.step);
	}
	
	private void _gameOverVO()
	{
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_059").onComplete (_queue.step);
	}

	private void _finish()
	{
		ConstantsEvent.dispatchFlowEvent (FLOW.PLAY_AGAIN_OPEN);
	}
}
