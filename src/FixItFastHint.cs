/*
 * Runs an escalating hint for the fix-it game as a sequence of steps on a CallbackQueue that
 * update advances. show picks a sequence from how many hints were already given. Each step either
 * calls _queue.step itself, or passes it as the completion callback of a voice clip or the clue
 * voice, so the next step waits for that audio. The answer-flash step instead hands control to a
 * timer in update that alternates the tray between the clue tool and empty, then steps the queue.
 * Sequences end in finishHint, sometimes adding a new question; stop pauses and hides the hint
 * visuals.
 */
using UnityEngine;

public class FixItFastHint : Element
{
	protected WorldFixItFast _world;
	protected CallbackQueue _queue;
	/// <summary>
	/// Once stop sets this, update returns early; nothing in this class sets it back to false.
	/// </summary>
	private bool _paused;
	
	/// <summary>
	/// Seconds until the next flash toggle; zero or below means no flash is running.
	/// </summary>
	private float _flashTimer;
	/// <summary>
	/// Toggles done so far: odd counts show the tool, even counts clear the tray.
	/// </summary>
	private int _flashCount;
	/// <summary>
	/// Used as a limit of _FLASH_NUM * 2 toggles before the queue resumes.
	/// </summary>
	private const int _FLASH_NUM = 3;
	private const float _FLASH_TIME = 0.5f;

	public FixItFastHint ( WorldFixItFast pWorld ) : base( new ElementProp(){id="FixItFastHint"} )
	{
		_world = pWorld;
		_queue = new CallbackQueue();
		_paused = false;
		_flashTimer = 0;
		_flashCount = 0;
	}
	
	public override void dispose ()
	{
		base.dispose();
		
		_world = null;

		_queue.dispose();
		_queue = null;
	}
	
	public override void update ( float dt )
	{
		base.update(dt);

		if( _paused )
		{
			return;
		}

		// Queue timing advances only while not paused.
		_queue.update(dt);
		
		if( _flashTimer > 0 )
		{
			_flashTimer -= dt;
			
			if( _flashTimer <= 0 )
			{
				// Reset to the full interval on every toggle, so after the 0.75 s first delay set
				// by _flashAnswer, toggles come 0.5 s apart.
				_flashTimer = _FLASH_TIME;
				_flashCount++;
				
				// Trace: the tool is shown at counts 1, 3, 5 and 7 and the tray cleared at 2, 4, 6
				// and 8; only at 8, the first even count above 3 * 2 = 6, does the queue step and
				// the timer drop to 0.
				if( _flashCount % 2 == 0 )
				{
					_world.workbenchTray.clearTray();
					
					if( _flashCount > ( _FLASH_NUM * 2 ) )
					{
						_queue.step();
						_flashTimer = 0;
					}
				}
				else
				{
					_world.workbenchTray.setTool( _world.activeClueTool );
				}
			}
		}
	}
	
	// PUBLIC
	
	public void show( int pHintsGiven )
	{
		// Cuts any playing clip so the new hint's voice lines don't overlap earlier audio.
		SoltaRa.instance.sound.stopAllClips();

		// 0 gives just the clue voice; 1 adds the tray voice and a highlight that is turned on and
		// then off; 2 adds the watch-closely voice and the answer flash; 3 shows the answer,
		// removes the clue and moves to a new question. Values above 3 queue nothing.
		switch( pHintsGiven )
		{
			case 0:
				_queue.add( 0.0f, _giveClueVO );
				_queue.add( 0.0f, _endHint );
			break;

			case 1:
				_queue.add( 0.0f, _giveClueVO );
				_queue.add( 0.25f, _placeToolOnTooltrayVO );
				_queue.add( 0.0f, _highlightTooltray );
				_queue.add( 3f, _stopHighlightTooltray );
				_queue.add( 0.0f, _endHint );
			break;
			
			case 2:
				_queue.add( 0.0f, _giveClueVO );
				_queue.add( 0.25f, _watchCloselyVO );
				// This step does not call step itself; the flash timer in update steps the queue
				// when flashing ends, which lets _endFlash run.
				_queue.add( 0.0f, _flashAnswer );
				_queue.add( 0.0f, _endFlash );
				_queue.add( 0.25f, _placeToolOnTooltrayVO );
				_queue.add( 0.0f, _endHint );
			break;
			
			case 3:
				_queue.add( 0.0f, _showAnswer );
				_queue.add( 0.0f, _removeClue );
				_queue.add( 0.0f, _hideAnswer );
				_queue.add( 0.5f, _letsTryAnotherVO );
				_queue.add( 0.0f, _skipQuestion );
			break;
		}
	}
	
	public void stop()
	{
		SoltaRa.instance.sound.stopAllClips();

		// With this set, update no longer advances the queue or the flash timer.
		_paused = true;
		_world.tool.visible = false;
		_world.workbenchTray.toggleHighlight( false );
		_world.workbenchTray.toggleTreatment( false );
	}
	
	//-------------------------------------------------------------------------------------------------
	// PRIVATE Methods
	//-------------------------------------------------------------------------------------------------
	
	private void _giveClueVO()
	{
		// step is handed to the problem, so the sequence resumes only once the clue voice reports
		// completion.
		_world.problem.giveClueVO( _queue.step );
	}
	
	private void _placeToolOnTooltrayVO()
	{
		// step is the clip's completion callback, so the next queued step waits until this voice
		// line ends.
		SoltaRa.instance.sound.playClip("Sound/vo/VO_162", 1.0f, true, false, false, 1.0f).onComplete( _queue.step );
	}
	
	private void _highlightTooltray()
	{
		_world.workbenchTray.toggleHighlight( true );
		// Immediate steps call step directly so the queue moves straight on.
		_queue.step();
	}
	
	private void _stopHighlightTooltray()
	{
		_world.workbenchTray.toggleHighlight( false );
		_queue.step();
	}
	
	private void _watchCloselyVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_163", 1.0f, true, false, false, 1.0f).onComplete( _queue.step );
	}
	
	private void _flashAnswer()
	{
		// Pops the active clue tool in on whatever moveToolToToolTray returns; the timer set next
		// starts the flash loop in update.
		_world.moveToolToToolTray().popIn( _world.activeClueTool, true );
		// The first toggle waits 0.75 s, longer than the 0.5 s used between later toggles.
		_flashTimer = 0.75f;
	}

	private void _endFlash()
	{
		_queue.step();
	}
	
	private void _showAnswer()
	{
		_world.tool.popIn( _world.activeClueTool, true );
		// The answer pops in, and the voice line's completion moves the queue on to removing the
		// clue.
		SoltaRa.instance.sound.playClip("Sound/vo/VO_044", 1.0f, true, false, false, 1.0f).onComplete( _queue.step );
	}
	
	private void _letsTryAnotherVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_047", 1.0f, true, false, false, 1.0f).onComplete( _queue.step );
	}
	
	private void _hideAnswer()
	{
		_world.tool.popOut( _world.activeClueTool, true );
		_queue.step();
	}
	
	private void _removeClue()
	{
		_world.removeClue();
		_queue.step();
	}
	
	private void _endHint()
	{
		// No step here: the sequence ends and the world takes over.
		_world.finishHint();
	}
	
	private void _skipQuestion()
	{
		_world.finishHint();
		// The hint is finished before the next question is added.
		_world.addNewQuestion();
	}
	
	/// <summary>
	/// Maps each listed toy item to a voice clip path; any other item gives null.
	/// </summary>
	private string _getFunFactVO( TOY_ITEM pItem )
	{
		switch( pItem )
		{
			case TOY_ITEM.DRILL: return "Sound/vo/VO_009";
			case TOY_ITEM.HAMMER: return "Sound/vo/VO_014";
			case TOY_ITEM.LEVEL: return "Sound/vo/VO_018";
			case TOY_ITEM.MEASURING_TAPE: return "Sound/vo/VO_013";
			case TOY_ITEM.PLIERS: return "Sound/vo/VO_017";
			case TOY_ITEM.SCREWDRIVER_FLAT: return "Sound/vo/VO_012";
			case TOY_ITEM.SCREWDRIVER_PHILLIPS: return "Sound/vo/VO_011";
			case TOY_ITEM.WRENCH_CRESCENT: return "Sound/vo/VO_016";
			case TOY_ITEM.WRENCH_SOCKET: return "Sound/vo/VO_015";
		}
		
		return null;
	}
}
