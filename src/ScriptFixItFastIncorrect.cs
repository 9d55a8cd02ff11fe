/*
 * Plays the wrong-answer sequence through a CallbackQueue that _update advances each frame. The
 * constructor stops all clips and picks the steps from the world's incorrectTracker. For 1 or 2 it
 * shows the wrong tool, names it, plays a sound, hides the tool, says try again and asks the world
 * for the same clue again. For 3 it also reveals the correct tool, removes the clue, adds a score
 * point and completes the question. Most steps call _queue.step when their clip ends or right
 * after a pop animation starts; any other tracker value queues nothing.
 */
using UnityEngine;

public class ScriptFixItFastIncorrect : Script
{
	protected CallbackQueue _queue;

	public ScriptFixItFastIncorrect(WorldFixItFast pWorld) : base(pWorld)
	{
		_queue = new CallbackQueue ();

		SoltaRa.instance.sound.stopAllClips ();

		// The two branches share their first steps; only the third miss goes on to reveal the
		// answer and complete the question as not solved.
		switch (_worldMode.incorrectTracker) 
		{
			case 1:
			case 2:
				_queue.add (0.0f, _showIncorrectTool);
				_queue.add (0.25f, _incorrectToolNameVO);
				_queue.add (0.25f, _incorrectSfx);
				_queue.add (0.30f, _hideIncorrectTool);
				_queue.add (0.25f, _tryAgainVO);
				_queue.add (0.25f, _finishScriptRepeatQuestion);
				break;
			
			case 3:
				_queue.add (0, _showIncorrectTool);
				_queue.add (0, _incorrectToolNameVO);
				_queue.add (0.25f, _incorrectSfx);
				_queue.add (0.25f, _notItVO);
				_queue.add (0.30f, _hideIncorrectTool);
				_queue.add (0.25f, _thisIsTheToolVO);
				_queue.add (0.25f, _revealAnswer);
				_queue.add (0.25f, _removeAnswer);
				_queue.add (0, _removeClue);
				_queue.add (0.25f, _letsTryAnotherQuestionVO);
				_queue.add (0.5f, _finishScriptCompleteQuestion);
				break;
		}
	}

	private WorldFixItFast _worldMode { get { return _world as WorldFixItFast; } }
	private FixItFastProblem _problem { get { return _worldMode.problem; } }
	private MultiTool _tool { get { return _worldMode.tool; } }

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
	// INCORRECT ANSWER QUEUE
	//////////////////////////////////////////////////////////////////
	private void _showIncorrectTool()
	{
		// Shows the tool the player last picked, not the one the clue asked for.
		_tool.popIn (_worldMode.lastSelectedTool, true);
		SoltaRa.instance.sound.playClip ("Sound/sfx/SFX_APP_11").onComplete (_queue.step);
	}

	private void _incorrectToolNameVO()
	{
		MultiTool.playNameVO (_worldMode.lastSelectedTool).onComplete (_queue.step);
	}

	private void _incorrectSfx()
	{
		SoltaRa.instance.sound.playClip ("Sound/sfx/SFX_APP_26").onComplete (_queue.step);
	}

	private void _hideIncorrectTool()
	{
		_tool.popOut (_worldMode.lastSelectedTool, true);
		_queue.step ();
	}

	private void _tryAgainVO()
	{
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_042").onComplete (_queue.step);
	}

	private void _notItVO()
	{
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_043").onComplete (_queue.step);
	}

	private void _heresAHintVO()
	{
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_163").onComplete (_queue.step);
	}

	private void _funFactVO()
	{

	}

	private void _thisIsTheToolVO()
	{
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_044").onComplete (_queue.step);
	}

	private void _revealAnswer()
	{
		// Clips are stopped first so the correct tool's name is not heard over the previous voice
		// line.
		SoltaRa.instance.sound.stopAllClips ();

		_tool.popIn (_worldMode.activeClueTool, true);
		MultiTool.playNameVO (_worldMode.activeClueTool).onComplete (_queue.step);
	}

	private void _removeAnswer()
	{
		_tool.popOut (_worldMode.activeClueTool, true);
		_queue.step ();
	}

	private void _removeClue()
	{
		_worldMode.removeClue ();
		_queue.step ();
	}

	private void _letsTryAnotherQuestionVO()
	{
		// The score goes up by one here, and this step is queued only in the third-miss branch.
		SoltaRa.instance.modifyInt (CLOUD.INT_SCORE, 1);
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_047").onComplete (_queue.step);
	}

	//////////////////////////////////////////////////////////////////
	// FINISH
	//////////////////////////////////////////////////////////////////
	private void _finishScriptRepeatQuestion()
	{
		// This final step does not call _queue.step; control passes back to the world.
		_worldMode.giveClueAgain ();
	}

	private void _finishScriptCompleteQuestion()
	{
		// false is passed to the world's completeQuestion in the third-miss branch.
		_worldMode.completeQuestion (false);
	}
}
