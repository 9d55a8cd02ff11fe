/*
 * A clue that speaks a voice clip as its question and, for a fun fact, hides itself while the
 * matching tool pops in. Completion callbacks are kept in fields and cleared after one call, so
 * each request notifies its caller once. update counts down the tool and silhouette timers and
 * restores the clue when each runs out.
 */
using System;
using Spine;
using UnityEngine;

public abstract class VOClue : Clue
{
	private Action _clueCallback;
	private Action _funfactCallback;


	private float _showToolTimer;
	private float _showSilhouetteTimer;

	private const float SHOW_TIMER = 5f;


	protected abstract string _clueVO { get; }
	protected abstract string _funFactVO { get; }


	/// <summary>
	/// Uses the question mark sprite only when pShowQuestionMark is true, otherwise none, and sits
	/// 55 units above the origin.
	/// </summary>
	protected VOClue(WorldToolTrivia pWorld, bool pShowQuestionMark=true) : base(pWorld, pShowQuestionMark ? Manifest.Sprite.question_mark : null, "VOClue", 0f, 55f, 0f, 0f, 0f, 0f, 1f, 1f, 1f, 1f)
	{
		//hide until its time to show
		scale = 0f;

		_showToolTimer = 0f;
		_showSilhouetteTimer = 0f;
	}

	public override void dispose()
	{
		base.dispose();

		_clueCallback = null;
		_funfactCallback = null;
	}

	protected void _addSilhouette(string pAnimation)
	{
		// The silhouette is offset 290 units left at 0.7 scale. It is not kept in a field, so this
		// class holds no handle to it.
		SpineAnimatedElement silhouette = this.addElement<SpineAnimatedElement>(new SpineAnimatedElement(new ElementProp(){asset="Prefabs/Objects/Tools", id="Silhouette", scale=0.7f, x=-290f}));

		silhouette.setAnimation(0, pAnimation, 1f, false, true);
	}

	public override void hide(bool isGivingAnswer)
	{
		stopVO();
	}

	/// <summary>
	/// Clearing both timers and the clue callback stops any pending tool or silhouette hide, or a
	/// stopped hint's next step, and the clue is made visible again.
	/// </summary>
	public override void stop()
	{
		stopVO();
		_showToolTimer = 0f;
		_showSilhouetteTimer = 0f;
		_clueCallback = null;

		visible = true;
	}

	public override void stopVO()
	{
		SoltaRa.instance.sound.stopAllClips();
	}

	public override void update(float dt)
	{
		base.update(dt);

		// A timer at 0 is idle, and one that crosses zero fires once. For example, 0.01 left with
		// dt 0.016 gives -0.006, calls _hideTool, and the check stays false afterwards.
		if(_showToolTimer > 0f)
		{
			_showToolTimer -= dt;
			if(_showToolTimer <= 0f)
			{
				_hideTool();
			}
		}

		if(_showSilhouetteTimer > 0f)
		{
			_showSilhouetteTimer -= dt;
			if(_showSilhouetteTimer <= 0f)
			{
				_hideSilhouette();
			}
		}
	}

	public override void giveClue(Action pCallback=null)
	{
		WMTweenUtils.easeRockBounceIn(this, _world.getTweener(), 15f, true, 0f, 0.7f);

		giveClueVO(pCallback);
	}

	public override void giveClueVO(Action pCallback=null)
	{
		// Replaces any earlier pending callback, so only the latest caller is told when the clip
		// ends.
		_clueCallback = pCallback;
		SoltaRa.instance.sound.playClip(_clueVO).onComplete(_onClueVOComplete);
	}

	protected virtual void _onClueVOComplete()
	{
		_onClueComplete();
	}

	protected virtual void _onClueComplete()
	{
		if(_clueCallback != null)
		{
			_clueCallback();
			_clueCallback = null;
		}
	}

	public override void giveFunFact(Action pCallback=null)
	{
		_funfactCallback = pCallback;
		SoltaRa.instance.sound.playClip(_funFactVO).onComplete(_onFunfactVOComplete);

		_showTool();
	}

	protected virtual void _onFunfactVOComplete()
	{
		// The fun-fact callback waits on this timer. With SHOW_TIMER at 5, the tool stays up about
		// five seconds of updates after the clip before _hideTool runs the callback.
		_showToolTimer = SHOW_TIMER;
	}

	protected virtual void _onFunfactComplete()
	{
		if(_funfactCallback != null)
		{
			_funfactCallback();
			_funfactCallback = null;
		}
	}

	protected void _showTool()
	{
		visible = false;
		_world.tool.popIn(_toolType, true);
	}

	protected void _hideTool()
	{
		visible = true;
		_world.tool.popOut(_toolType, true);
		_onFunfactComplete();
	}

	protected void _showSilhouette()
	{
		// The clue callback runs when the jiggle tween ends.
		WMTweenUtils.jiggleRotation(this, _world.getTweener(), 1f, 0.8f).onComplete(_onClueComplete);
	}

	protected void _hideSilhouette()
	{
		visible = true;

		// Also runs the clue callback, so whichever of the tween end or this timer comes first
		// consumes it.
		_world.tool.popOutSilhouette(_toolType);

		_onClueComplete();
	}
}
