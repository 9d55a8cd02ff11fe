/*
 * Runs the free-play intro as a fixed sequence on a CallbackQueue: the hammer character jumps in,
 * speaks an intro voice line with a matching animation, jumps out, and the script then marks
 * itself complete. Each step but the last passes _queue.step as its completion callback, and
 * _update feeds the queue the frame time.
 */
using UnityEngine;


public class ScriptFreePlayIntro : Script
{
	protected CallbackQueue _queue;

	// ______________________________________________________________________
	// CONSTRUCTION
	// ----------------------------------------------------------------------
	public ScriptFreePlayIntro(WorldMode pWorld) : base(pWorld)
    {
		_queue = new CallbackQueue();
		// Only the first entry has a delay (0.1); the later entries have 0 and follow from the
		// _queue.step callbacks.
		_queue.add(0.1f, _start);			
		_queue.add(0f, _startIntroVO);
		_queue.add(0f, _removeCharacter);
		_queue.add(0f, _startRound);
    }

    /// <summary>
    /// Casts the base _world to WorldFreePlay; it is null for any other WorldMode, and each step
    /// method would then throw when it reads hammerChar.
    /// </summary>
    private WorldFreePlay _worldMode { get { return _world as WorldFreePlay; } }

	//_____________________________________________________________________
	// DISPOSE
	//
	public override void dispose()
	{
		base.dispose();
		
		_queue.dispose();
		_queue = null;
	}
	
	//_____________________________________________________________________
	// FRAME LOOP
	//
	protected override void _update(float dt)
	{
		base._update(dt);
		
		_queue.update(dt);
	}

	/// <summary>
	/// jump in
	/// </summary>
	private void _start()
	{		
		_worldMode.hammerChar.jumpIn(_queue.step);
	}

	/// <summary>
	/// start intro VO
	/// </summary>
	private void _startIntroVO()
	{
		// Stops every clip first so the voice line does not play over other audio.
		SoltaRa.instance.sound.stopAllClips();
		_worldMode.hammerChar.setAnimation(0, "VO_007", 1f, false, true);
		SoltaRa.instance.sound.playClip("Sound/vo/VO_007", 1f, true, false, false, 1f).onComplete(_queue.step);
	}

	/// <summary>
	/// remove character
	/// </summary>
	private void _removeCharacter()
	{
		_worldMode.hammerChar.jumpOut(_queue.step);
	}

	/// <summary>
	/// complete intro
	/// </summary>
	private void _startRound()
	{
		setScriptComplete();
	}
}
