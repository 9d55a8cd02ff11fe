using System;
using UnityEngine;

/// <summary>
/// Robert Penner's easing equations as WMTweener.EaseDelegate (start, change, elapsed, duration).
/// Each family is written once as its ease-in curve over 0..1; the out and in-out forms mirror it.
/// The bare IN, OUT and IN_OUT are quadratic, as are QUAD_IN, QUAD_OUT and QUAD (in-out); BUMP is
/// Penner's back, SPACE quartic, BLAST quintic, WAVE sine and CIRCLE circular.
/// </summary>
public static class PennerManager
{
	private const float _BACK_OVERSHOOT = 1.70158f;
	private const float _ELASTIC_PERIOD = 0.3f;

	public static WMTweener.EaseDelegate getEaseMethod(EASE pEase)
	{
		switch (pEase)
		{
			case EASE.IN: case EASE.QUAD_IN: return _easeIn(_quad);
			case EASE.OUT: case EASE.QUAD_OUT: return _easeOut(_quad);
			case EASE.IN_OUT: case EASE.QUAD: return _easeInOut(_quad);
			case EASE.CUBIC_IN: return _easeIn(_cubic);
			case EASE.CUBIC_OUT: return _easeOut(_cubic);
			case EASE.CUBIC: return _easeInOut(_cubic);
			case EASE.SPACE_IN: return _easeIn(_quart);
			case EASE.SPACE_OUT: return _easeOut(_quart);
			case EASE.SPACE: return _easeInOut(_quart);
			case EASE.BLAST_IN: return _easeIn(_quint);
			case EASE.BLAST_OUT: return _easeOut(_quint);
			case EASE.BLAST: return _easeInOut(_quint);
			case EASE.WAVE_IN: return _easeIn(_sine);
			case EASE.WAVE_OUT: return _easeOut(_sine);
			case EASE.WAVE: return _easeInOut(_sine);
			case EASE.EXPO_IN: return _easeIn(_expo);
			case EASE.EXPO_OUT: return _easeOut(_expo);
			case EASE.EXPO: return _easeInOut(_expo);
			case EASE.CIRCLE_IN: return _easeIn(_circle);
			case EASE.CIRCLE_OUT: return _easeOut(_circle);
			case EASE.CIRCLE: return _easeInOut(_circle);
			case EASE.ELASTIC_IN: return _easeIn(_elastic);
			case EASE.ELASTIC_OUT: return _easeOut(_elastic);
			case EASE.ELASTIC: return _easeInOut(_elastic);
			case EASE.BUMP_IN: return _easeIn(_back);
			case EASE.BUMP_OUT: return _easeOut(_back);
			case EASE.BUMP: return _easeInOut(_back);
			case EASE.BOUNCE_IN: return _easeIn(_bounce);
			case EASE.BOUNCE_OUT: return _easeOut(_bounce);
			case EASE.BOUNCE: return _easeInOut(_bounce);
			default: return _linear;
		}
	}

	private static float _linear(float pStartVal, float pDiff, float pEl, float pDur)
	{
		return pStartVal + pDiff * pEl / pDur;
	}

	private static WMTweener.EaseDelegate _easeIn(Func<float, float> pCurve)
	{
		return (pStartVal, pDiff, pEl, pDur) => pStartVal + pDiff * pCurve(pEl / pDur);
	}

	private static WMTweener.EaseDelegate _easeOut(Func<float, float> pCurve)
	{
		return (pStartVal, pDiff, pEl, pDur) => pStartVal + pDiff * (1f - pCurve(1f - pEl / pDur));
	}

	private static WMTweener.EaseDelegate _easeInOut(Func<float, float> pCurve)
	{
		return (pStartVal, pDiff, pEl, pDur) => {
			float vT = 2f * pEl / pDur;
			return pStartVal + pDiff * ((vT < 1f) ? pCurve(vT) / 2f : 1f - pCurve(2f - vT) / 2f);
		};
	}

	// Ease-in curves: 0 at 0 and 1 at 1.
	private static float _quad(float t) { return t * t; }
	private static float _cubic(float t) { return t * t * t; }
	private static float _quart(float t) { return t * t * t * t; }
	private static float _quint(float t) { return t * t * t * t * t; }
	private static float _sine(float t) { return 1f - Mathf.Cos(t * Mathf.PI / 2f); }
	private static float _expo(float t) { return (t <= 0f) ? 0f : Mathf.Pow(2f, 10f * (t - 1f)); }
	private static float _circle(float t) { return 1f - Mathf.Sqrt(1f - t * t); }
	private static float _back(float t) { return t * t * ((_BACK_OVERSHOOT + 1f) * t - _BACK_OVERSHOOT); }

	private static float _elastic(float t)
	{
		if (t <= 0f || t >= 1f)
		{
			return t;
		}
		float vShift = _ELASTIC_PERIOD / 4f;
		return -Mathf.Pow(2f, 10f * (t - 1f)) * Mathf.Sin((t - 1f - vShift) * (2f * Mathf.PI) / _ELASTIC_PERIOD);
	}

	// Penner's bounce is defined as the ease-out; the ease-in mirrors it.
	private static float _bounce(float t)
	{
		float vT = 1f - t;
		float vOut;
		if (vT < 1f / 2.75f) { vOut = 7.5625f * vT * vT; }
		else if (vT < 2f / 2.75f) { vT -= 1.5f / 2.75f; vOut = 7.5625f * vT * vT + 0.75f; }
		else if (vT < 2.5f / 2.75f) { vT -= 2.25f / 2.75f; vOut = 7.5625f * vT * vT + 0.9375f; }
		else { vT -= 2.625f / 2.75f; vOut = 7.5625f * vT * vT + 0.984375f; }
		return 1f - vOut;
	}
}
