/*
 * Plays the Fix It Fast introduction as a CallbackQueue advanced by _update. The steps run in the
 * order they are added, not the order the methods are declared: Hammer jumps in, an intro voice
 * line plays, then find-best-tool, beat-the-clock, place-tool and ready-set-go lines, then Hammer
 * jumps out and the round starts. Each voice step sets Hammer's lip-sync animation before playing
 * the matching clip and steps the queue when the clip ends. The last step shows the timer and
 * hands control to the world.
 */
using UnityEngine;

public class ScriptFixItFastIntro : Script
{
	protected CallbackQueue _queue;

	public ScriptFixItFastIntro(WorldFixItFast pWorld) : base(pWorld)
	{
		_queue = new CallbackQueue ();

		_queue.add (0.1f, _start);
		_queue.add (0, _startIntroVO);
		_queue.add (0.25f, _findBestToolVO);
		_queue.add (0.25f, _beatTheClockVO);
		_queue.add (0.25f, _placeToolOnTooltrayVO);
		_queue.add (0.25f, _readySetGoVO);
		_queue.add (0, _removeCharacter);
		_queue.add (0, _startRound);
	}

	private WorldFixItFast _worldMode { get { return _world as WorldFixItFast; } }
	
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
	// INTRO QUEUE
	//////////////////////////////////////////////////////////////////
	private void _start()
	{
		// The jump-in's completion steps the queue, so no voice line starts before Hammer has
		// landed.
		_worldMode.hammerChar.jumpIn (_queue.step);
	}

	private void _startIntroVO()
	{
		// Only the first voice step stops other clips; later steps rely on the queue waiting for
		// each clip to end.
		SoltaRa.instance.sound.stopAllClips ();
		_worldMode.hammerChar.setAnimation (0, "VO_19");
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_019").onComplete (_queue.step);
	}

	private void _placeToolOnTooltrayVO()
	{
		_worldMode.hammerChar.setAnimation (0, "VO_161");
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_161").onComplete (_queue.step);
	}

	private void _findBestToolVO()
	{
		_worldMode.hammerChar.setAnimation (0, "VO_20_a");
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_020_a").onComplete (_queue.step);
	}

	private void _beatTheClockVO()
	{
		_worldMode.hammerChar.setAnimation (0, "VO_20_b");
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_020_b").onComplete (_queue.step);
	}

	private void _readySetGoVO()
	{
		_worldMode.hammerChar.setAnimation (0, "VO_20_c");
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_020_c").onComplete (_queue.step);
	}

	private void _removeCharacter()
	{
		_worldMode.hammerChar.jumpOut (_queue.step);
	}

	private void _startRound()
	{
		// The timer is told to show with key "time" set to 180 before the world starts the round;
		// this step does not call _queue.step.
		SoltaRa.instance.dispatcher.dispatchEvent (WMEvent.eventWithKeysAndObjects(EVENT.SHOW_TIMER, new object[]{ "time", 180 }));
		_worldMode.startRound ();
	}
}
