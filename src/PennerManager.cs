using System;
using UnityEngine;

/// <summary>
/// Robert Penner's easing equations as WMTweener.EaseDelegate (start, change, elapsed, duration), for the
/// eases the game uses: the bare IN, OUT and IN_OUT are quadratic, as are QUAD_IN, QUAD_OUT and QUAD
/// (in-out); ELASTIC_OUT is Penner's elastic ease-out. Any other ease is linear.
/// </summary>
public static class PennerManager
{
	private const float _ELASTIC_PERIOD = 0.3f;

	public static WMTweener.EaseDelegate getEaseMethod(EASE pEase)
	{
		switch (pEase)
		{
			case EASE.IN: case EASE.QUAD_IN: return _easeIn(_quad);
			case EASE.OUT: case EASE.QUAD_OUT: return _easeOut(_quad);
			case EASE.IN_OUT: case EASE.QUAD: return _easeInOut(_quad);
			case EASE.ELASTIC_OUT: return _easeOut(_elastic);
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

	private static float _elastic(float t)
	{
		if (t <= 0f || t >= 1f)
		{
			return t;
		}
		float vShift = _ELASTIC_PERIOD / 4f;
		return -Mathf.Pow(2f, 10f * (t - 1f)) * Mathf.Sin((t - 1f - vShift) * (2f * Mathf.PI) / _ELASTIC_PERIOD);
	}
}