/*
 * A countdown clock display. start or show sets the seconds left, and while it runs, update counts
 * down each frame and redraws the m:ss text. It also jiggles the clock every 3.5 seconds and
 * dispatches a timer-up event when the time reaches zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DisplayTimer: DisplayBase
{
	TextBase 								_textNum;
	bool 									_isTimeRunning;
	float 									_timeVal;
	float									_wiggleTimer;
	const float								_WIGGLE_DELAY = 3.5f;

	public 				DisplayTimer				(WMTweener pTween, float pX, float pY):base(pTween, new ElementProp { sprite=Manifest.Sprite.clock, x=pX, y=pY, z=-1, alpha=0 })
	{
		_textNum			= addElement<TextBase>( new TextBase(new TextBaseProp{ text="0:00", fontSize=250, font="Prefabs/Fonts/VAGRound", x=23, y=-2, z=-1, alpha=1 }) );

		_timeVal 			= 0;
		_isTimeRunning 		= false;
		_wiggleTimer		= _WIGGLE_DELAY;
	}



	//============ disposing ===========
	public override void	dispose						()		{ _textNum = null; base.dispose(); }




	//============ core ===========
	public override void	update						(float dt)
	{
		base.update(dt);

		if ( _isTimeRunning )
		{
			_timeVal -= dt;
			_refresh();

			// The running flag is cleared before dispatching, so timer-up fires once per run.
			if ( _timeVal <= 0 )
			{
				_isTimeRunning = false;
				_onTimerUp();
			}

			// The wiggle countdown only moves while running and start does not reset it, so the
			// first jiggle after a restart may come early.
			_wiggleTimer -= dt;
			if (_wiggleTimer <= 0)
			{
				_wiggleTimer = _WIGGLE_DELAY;
				WMTweenUtils.jiggleRotation(this, _tween, 1, 0.8f, 0);
			}
		}
	}



	public void			start						(float pTime=-1)
	{
		setTime( pTime );
		_isTimeRunning = true;
	}


	public void			show						(float pTime=-1)
	{
		setTime( pTime );
		scale								= 1;
		alpha								= 1;
		_textNum.scale						= 1;
		_textNum.alpha						= 1;
		WMTweenUtils.easeBounceIn(this, _tween, true, 0, 1);
		WMTweenUtils.easeBounceIn(_textNum, _tween, true, 0, 1);
	}


	public void			stop						()
	{
		_isTimeRunning							= false;
	}


	public void			hide						()
	{
		_isTimeRunning 							= false;
		alpha									= 0;
		_textNum.alpha							= 0;
	}


	void				setTime						(float time)
	{
		// A time of -1 or below, the default, keeps the current value, so start() with no argument
		// resumes where stop left off.
		if ( time > -1 )
		{
			_timeVal							= time;
			_refresh();
		}
	}



	//============ display ===========
	protected override void _refresh				()
	{
		if ( _textNum != null )
		{
			TimeSpan ts 						= TimeSpan.FromSeconds( _timeVal );
			string oldVal						= _textNum.text;
			// Negative time shows as 0:00, and minutes leave out whole hours. For example, 75.4
			// seconds gives "1:15".
			_textNum.text						= string.Format( "{0:D1}:{1:D2}", Math.Max(ts.Minutes, 0), Math.Max(ts.Seconds, 0) );

			// The pulse plays only when the shown text changes, about once a second while
			// counting.
			if (oldVal != _textNum.text)
			{
				_tween.tween(_textNum, 0.2f, new Dictionary<string,float>{{"scale", 1.1f}}, true, EASE.OUT);
				_tween.tween(_textNum, 0.15f, new Dictionary<string,float>{{"scale", 1f}}, false, EASE.IN);
			}
		}
	}

	void				_onTimerUp					()
	{
		SoltaRa.instance.dispatcher.dispatchEvent( WMEvent.eventWithKeysAndObjects ( EVENT.TIMER_UP ) );
	}
}
