/*
 * Runs the opening of a blueprint level. The constructor takes the world's completed vehicle and
 * adds a Hammer character in front of the scene. The script waits for TRANSITION_CLOSED, then
 * queues music, jumps the character in and plays a lip-synced voice clip. When that clip ends, or
 * when the skip event arrives, _finishScript slides the vehicle out to the right, hides the skip
 * button and queues the follow-up script. Subclasses supply that script's type, the music, the
 * voice clip and the lip-sync key.
 */
using UnityEngine;

public abstract class ScriptBlueprintsIntro : Script
{
	protected VehicleComplete _finishedExample;
	protected HammerTriviaCharacter _hammerCharacter;

	protected abstract System.Type _resolutionScript { get; }
	protected abstract string _music { get; }
	protected abstract string _startVO { get; }
	protected abstract string _startVOLipSync { get; }

	protected ScriptBlueprintsIntro(WorldMode pWorld) : base(pWorld)
	{
		// The world must be a WorldBlueprints; with any other world the `as` cast yields null and
		// reading completeVehicle throws.
		_finishedExample = (_world as WorldBlueprints).completeVehicle;
		
		_hammerCharacter = (_world as WorldBlueprints).addElement<HammerTriviaCharacter>(new HammerTriviaCharacter(-300, 200, 0, 0.5f, 0.5f), World.WORLD_POSITION.FRONT);
	}

	protected WMTweener _tween { get { return _world.getTweener(); } }

	//////////////////////////////////////////////////////////////////
	// OVERRIDES
	//////////////////////////////////////////////////////////////////
	protected override void _addEventListeners()
	{
		base._addEventListeners();

		// Nothing plays until the scene transition has closed, so the intro never starts while the
		// transition is still covering the screen.
		SoltaRa.instance.dispatcher.addEventListener (EVENT.TRANSITION_CLOSED, _onTransitionClosed);
		SoltaRa.instance.dispatcher.addEventListener(EVENT.SKIP, _onScriptSkipped);
	}
	protected override void _removeEventListeners()
	{
		base._removeEventListeners();

		SoltaRa.instance.dispatcher.removeEventListener (EVENT.TRANSITION_CLOSED, _onTransitionClosed);
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.SKIP, _onScriptSkipped);
	}
	private void _onTransitionClosed(WMEvent pEvent) { _startScript(); }

	public override void dispose()
	{
		base.dispose();

		_finishedExample = null;
		_hammerCharacter = null;
	}

	//////////////////////////////////////////////////////////////////
	// VIRTUALS
	//////////////////////////////////////////////////////////////////
	protected virtual void _startScript()
	{
		SoltaRa.instance.sound.queueMusic(_music);

		// The lip-sync animation is set just before the clip starts so mouth and audio begin
		// together, and finishing waits on the clip's own completion rather than a fixed time.
		_hammerCharacter.jumpIn(delegate() 
		{
			_hammerCharacter.setAnimation(0, _startVOLipSync);
			SoltaRa.instance.sound.playClip (_startVO).onComplete (delegate() {
				_finishScript ();
			});
		});
	}

	private void _onScriptSkipped(WMEvent pEvent)
	{
		// Skipping stops every running tween on the world tweener and clears the character's
		// callback, then finishes with no delay.
		_tween.stopAllTweens ();
		_hammerCharacter.clearCallback ();

		_finishScript (0);
	}

	protected virtual void _finishScript(float pDelay = 1.5f)
	{
		// The sound timer and the vehicle slide share pDelay, so the sound fires as the slide
		// begins, for example 1.5 s after a normal finish or at once after a skip.
		_tween.timer (pDelay, 0).onComplete (delegate() {
			SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_58");
		});
		
		WMTweenUtils.easeSlideOutToDir (_finishedExample, _tween, TWEEN_DIR.RIGHT, 0).delay (pDelay).onComplete (delegate() {
			SoltaRa.instance.dispatcher.dispatchEvent (new WMEvent (EVENT.HIDE_SKIP_BTN));

			// The next script is queued before this one is marked complete, so the world has its
			// successor ready at the handoff.
			_world.queueScript (_resolutionScript);
			_setScriptComplete ();
		});

		// The character's jump-out is not delayed by pDelay and has no callback, so it starts
		// while the vehicle waits to slide.
		_hammerCharacter.jumpOut (null);
	}
}
