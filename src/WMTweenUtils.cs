/*
 * Builds preset show, hide, slide, slam and jiggle animations for an Element by queueing tweens on
 * a WMTweener. A preset's first tween usually passes overwrite true to clear its thread, and the
 * tweens after it pass false so they queue behind it. The last tween is returned, so onComplete
 * can be attached to the end of the whole sequence. Tweens on pTarget.pos are kept apart from
 * tweens on the element, since the tweener groups them by target object. A lazily created static
 * WMPoint serves as scratch space.
 */
using System.Collections.Generic;

public class WMTweenUtils
{
    private static WMPoint __workPoint;

    public WMTweenUtils()
    {
    }

    public static WMTweenDef easeBounceIn(Element pTarget, WMTweener pTweener, bool pDoInit = true, float pDelay = 0f, float pScale = 1f)
    {
        if (pDoInit)
        {
            pTarget.visible = true;
            pTarget.scale = 0.01f;
            pTarget.render();
        }
        pTarget.alpha = 1f;
        // Appends rather than clears, so the growth to pScale follows any tweens already in the
        // element's default thread.
        return pTweener.tween(pTarget, 0.15f, new Dictionary<string, float> { { "scale", pScale } }, false, EASE.IN, pDelay, string.Empty);
    }

    public static WMTweenDef easeBounceOut(Element pTarget, WMTweener pTweener, bool pDoInit = false, float pDelay = 0f, bool pForceScaleOut = false)
    {
        if (pDoInit)
        {
            pTarget.visible = true;
            pTarget.scale = 1f;
        }
        // pForceScaleOut shrinks the element fully to 0 instead of stopping at 0.1.
        float num = (pForceScaleOut ? 0f : 0.1f);
        pTweener.tween(pTarget, 0.15f, new Dictionary<string, float>
        {
            { "scale", 1.1f }
        }, true, EASE.OUT, pDelay, string.Empty);
        // Runs after the 0.15 s swell to 1.1 and shrinks and fades at the same time, so the
        // returned tween ends the whole 0.3 s exit.
        return pTweener.tween(pTarget, 0.15f, new Dictionary<string, float>
        {
            { "scale", num },
            { "alpha", 0f }
        }, false, EASE.IN, 0f, string.Empty);
    }

    public static WMTweenDef easeElasticBounceIn(Element pTarget, WMTweener pTweener, bool pDoInit = true, float pDelay = 0f, float pScale = 1f)
    {
        if (pDoInit)
        {
            pTarget.visible = true;
            pTarget.scaleX = 0.1f;
        }
        // Overshoots to pScale + 0.1, which is 1.1 with the default, before the 0.5 s elastic
        // settle back to pScale.
        pTweener.tween(pTarget, 0.15f, new Dictionary<string, float>
        {
            { "scale", pScale + 0.1f }
        }, true, EASE.OUT, pDelay, string.Empty);
        return pTweener.tween(pTarget, 0.5f, new Dictionary<string, float>
        {
            { "scale", pScale }
        }, false, EASE.ELASTIC_OUT, 0f, string.Empty);
    }

    public static WMTweenDef easeRockBounceIn(Element pTarget, WMTweener pTweener, float pRockAngle, bool pDoInit = true, float pDelay = 0f, float pScale = 1f)
    {
        if (pDoInit)
        {
            pTarget.visible = true;
            pTarget.scaleX = 0.1f;
            pTarget.rotationZ = 0f;
        }
        // Swells past pScale while turning to pRockAngle. The second step then settles at pScale
        // and returns rotationZ to 0.
        pTweener.tween(pTarget, 0.15f, new Dictionary<string, float>
        {
            { "scale", pScale + 0.1f },
            { "rotationZ", pRockAngle }
        }, true, EASE.OUT, pDelay, string.Empty);
        return pTweener.tween(pTarget, 0.15f, new Dictionary<string, float>
        {
            { "scale", pScale },
            { "rotationZ", 0f }
        }, false, EASE.IN, 0f, string.Empty);
    }

    public static WMTweenDef easeRockBounceOut(Element pTarget, WMTweener pTweener, float pRockAngle, float pDelay = 0f)
    {
        pTweener.tween(pTarget, 0.15f, new Dictionary<string, float>
        {
            { "scale", 1.1f },
            { "rotationZ", pRockAngle }
        }, true, EASE.OUT, pDelay, string.Empty);
        return pTweener.tween(pTarget, 0.15f, new Dictionary<string, float>
        {
            { "scale", 0.1f },
            { "rotationZ", 0f }
        }, false, EASE.IN, 0f, string.Empty);
    }

    public static WMTweenDef easeSlideInFromDir(Element pTarget, WMTweener pTweener, TWEEN_DIR pDir, float pDelay = 0f, bool pFade = false)
    {
        _workPoint.toPoint(pTarget.pos);
        // Offsets the current position off stage. The x and y are passed by value, so they survive
        // easeSlideIn reloading _workPoint.
        _modifyWorkPointByDir(pDir);
        return easeSlideIn(pTarget, pTweener, _workPoint.x, _workPoint.y, pDelay, pFade);
    }

    public static WMTweenDef easeSlideIn(Element pTarget, WMTweener pTweener, float pStartX, float pStartY, float pDelay = 0f, bool pFade = false)
    {
        // Records the resting position before the element moves to the start point, so the slide
        // brings it back home.
        _workPoint.toPoint(pTarget.pos);
        pTarget.pos.x = pStartX;
        pTarget.pos.y = pStartY;
        pTarget.visible = true;
        if (pFade)
        {
            pTarget.alpha = 0f;
            // The fade uses its own alpha thread on the element, so it runs at the same time as
            // the slide on pos.
            pTweener.tween(pTarget, 0.5f, new Dictionary<string, float>
            {
                { "alpha", 1f }
            }, true, EASE.OUT, pDelay, "alpha");
        }
        // The dictionary captures these values as floats now, so later reuse of the shared
        // _workPoint cannot change this destination.
        return pTweener.tween(pTarget.pos, 0.5f, new Dictionary<string, float>
        {
            { "x", _workPoint.x },
            { "y", _workPoint.y }
        }, true, EASE.OUT, pDelay, "pos");
    }

    public static WMTweenDef easeSlideOutToDir(Element pTarget, WMTweener pTweener, TWEEN_DIR pDir, float pDelay = 0f)
    {
        _workPoint.toPoint(pTarget.pos);
        _modifyWorkPointByDir(pDir);
        return easeSlideOut(pTarget, pTweener, _workPoint.x, _workPoint.y, pDelay);
    }

    public static WMTweenDef easeSlideOut(Element pTarget, WMTweener pTweener, float pDestX, float pDestY, float pDelay = 0f)
    {
        pTarget.visible = true;
        return pTweener.tween(pTarget.pos, 0.5f, new Dictionary<string, float>
        {
            { "x", pDestX },
            { "y", pDestY }
        }, true, EASE.IN, pDelay, "pos");
    }

    public static WMTweenDef easeSlamInFromDir(Element pTarget, WMTweener pTweener, TWEEN_DIR pDir, float pDelay = 0f, bool pFade = false)
    {
        _workPoint.toPoint(pTarget.pos);
        _modifyWorkPointByDir(pDir);
        return easeSlamIn(pTarget, pTweener, _workPoint.x, _workPoint.y, pDelay, pFade);
    }

    public static WMTweenDef easeSlamIn(Element pTarget, WMTweener pTweener, float pStartX, float pStartY, float pDelay = 0f, bool pFade = false)
    {
        pTarget.visible = true;
        // The home position is kept in locals because _workPoint is about to hold the overshoot
        // point.
        float x = pTarget.pos.x;
        float y = pTarget.pos.y;
        _workPoint.toPoint(pTarget.pos);
        pTarget.pos.x = pStartX;
        pTarget.pos.y = pStartY;
        pTarget.visible = true;
        // _workPoint starts as the home position and goes through normalizeTo with 1.15 times its
        // own length, giving the point the slam overshoots to.
        _workPoint.normalizeTo(_workPoint.length * 1.15f);
        if (pFade)
        {
            pTarget.alpha = 0f;
            pTweener.tween(pTarget, 0.3f, new Dictionary<string, float>
            {
                { "alpha", 1f }
            }, true, EASE.IN, pDelay, "alpha");
        }
        // Three queued pos steps follow: 0.3 s to home, 0.15 s out to the overshoot point and 0.15
        // s back home, 0.6 s in all after the delay.
        pTweener.tween(pTarget.pos, 0.3f, new Dictionary<string, float>
        {
            { "x", x },
            { "y", y }
        }, true, EASE.IN, pDelay, "pos");
        pTweener.tween(pTarget.pos, 0.15f, new Dictionary<string, float>
        {
            { "x", _workPoint.x },
            { "y", _workPoint.y }
        }, false, EASE.OUT, 0f, "pos");
        return pTweener.tween(pTarget.pos, 0.15f, new Dictionary<string, float>
        {
            { "x", x },
            { "y", y }
        }, false, EASE.IN, 0f, "pos");
    }

    public static WMTweenDef jiggleRotation(Element pTarget, WMTweener pTweener, float pIntensity, float pDuration, float pDelay = 0f)
    {
        _workPoint.x = pTarget.rotationX;
        _workPoint.y = pTarget.rotationY;
        _workPoint.z = pTarget.rotationZ;
        // Five swings share nine time units. The first swing takes one unit and the other four
        // take two each, so 1 + 8 = 9 units fill pDuration. With pDuration 0.9, that is 0.1 s and
        // then 0.2 s per swing.
        int num = 5;
        int num2 = num * 2 - 1;
        float num3 = 1f / (float)num2;
        // Swings about the starting rotationZ held in _workPoint.z through +10, -10, +5 and -5
        // times pIntensity, then back to the start.
        pTweener.tween(pTarget, num3 * pDuration, new Dictionary<string, float> { { "rotation", _workPoint.z + 10f * pIntensity } }, true, EASE.IN_OUT, pDelay, "jiggle");
        pTweener.tween(pTarget, 2f * num3 * pDuration, new Dictionary<string, float> { { "rotation", _workPoint.z - 10f * pIntensity } }, false, EASE.IN_OUT, 0f, "jiggle");
        pTweener.tween(pTarget, 2f * num3 * pDuration, new Dictionary<string, float> { { "rotation", _workPoint.z + 5f * pIntensity } }, false, EASE.IN_OUT, 0f, "jiggle");
        pTweener.tween(pTarget, 2f * num3 * pDuration, new Dictionary<string, float> { { "rotation", _workPoint.z - 5f * pIntensity } }, false, EASE.IN_OUT, 0f, "jiggle");
        return pTweener.tween(pTarget, 2f * num3 * pDuration, new Dictionary<string, float> { { "rotation", _workPoint.z } }, false, EASE.IN_OUT, 0f, "jiggle");
    }

    private static WMPoint _workPoint
    {
        get
        {
            // Created on first use and reused by every preset, so its values must be read before
            // the next preset call overwrites them.
            if (__workPoint == null)
            {
                __workPoint = new WMPoint(0f, 0f, 0f);
            }
            return __workPoint;
        }
        set
        {
            if (value == null)
            {
                __workPoint = null;
            }
            else
            {
                __workPoint.toPoint(value);
            }
        }
    }

    private static void _modifyWorkPointByDir(TWEEN_DIR pDir)
    {
        // Right-side directions add 1.5 stage widths to x and left-side ones subtract them. TOP
        // and BOTTOM leave x unchanged.
        switch (pDir)
        {
            case TWEEN_DIR.TOP_RIGHT:
            case TWEEN_DIR.RIGHT:
            case TWEEN_DIR.BOTTOM_RIGHT:
                _workPoint.x += ConstantsApp.STAGE_WIDTH * 1.5f;
                break;
            case TWEEN_DIR.BOTTOM_LEFT:
            case TWEEN_DIR.LEFT:
            case TWEEN_DIR.TOP_LEFT:
                _workPoint.x -= ConstantsApp.STAGE_WIDTH * 1.5f;
                break;
            default:
                break;
        }
        // Top directions subtract 840 from y and bottom ones add it. Diagonals therefore move on
        // both axes, and LEFT or RIGHT moves on x only.
        switch (pDir)
        {
            case TWEEN_DIR.TOP:
            case TWEEN_DIR.TOP_RIGHT:
            case TWEEN_DIR.TOP_LEFT:
                _workPoint.y -= 840f;
                break;
            case TWEEN_DIR.BOTTOM_RIGHT:
            case TWEEN_DIR.BOTTOM:
            case TWEEN_DIR.BOTTOM_LEFT:
                _workPoint.y += 840f;
                break;
            default:
                break;
        }
    }
}
