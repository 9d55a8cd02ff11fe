/*
 * Runs when time runs out in a round: a buzzer, a time-up line and a play-again line run in order
 * through a CallbackQueue updated each frame, each advancing when its clip ends. The final step
 * asks the world to restart the round. It differs from the last-round variant only in its third
 * clip and its finish.
 */
using UnityEngine;

public class ScriptFixItFastTimeUp : Script
{
	protected CallbackQueue _queue;
	
	public ScriptFixItFastTimeUp(WorldFixItFast pWorld) : base(pWorld)
	{
		_queue = new CallbackQueue ();

		_queue.add (0, _playBuzzer);
		_queue.add (0.25f, _timeUpVO);
		_queue.add (0.25f, _playAgainVO);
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

	private void _playAgainVO()
	{
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_101").onComplete (_queue.step);
	}

	private void _finish()
	{
		(_world as WorldFixItFast).restartRound ();
	}
}
