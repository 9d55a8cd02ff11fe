/*
 * A spine shelves background that tells its trophy screen to bring in the trophies when the intro
 * animation completes. It tells the screen to bring in the light fixture when an animation fires a
 * light event.
 */
using UnityEngine;
using Spine;

public class TrophyShelves: SpineAnimatedElement
{
	ScreenTrophies _screen;

	public TrophyShelves(ScreenTrophies pScreen, float pX=0, float pY=0, float pZ=0, float pScale=1): base(new ElementProp{asset="Prefabs/Transitions/TrophyBG", x=pX, y=pY, z=pZ, scale=pScale})
	{
		_screen = pScreen;
	}


	//============ disposing ===========
	public override void dispose					()
	{
		base.dispose							();
		_screen									= null;
	}


	//============ spine ===========

	protected override void _handleAnimationComplete (TrackEntry t)
	{
		base._handleAnimationComplete (t);

		// Other animations and events do nothing here.
		switch (t.animation.name)
		{
			case "intro":
			{
				_screen.introTrophies();
				break;
			}
			default:
			break;
		}
	}

	protected override void _handleAnimationEvent (TrackEntry t, Spine.Event e)
	{
		base._handleAnimationEvent (t, e);

		switch (e.data.name)
		{
			case "light":
			{
				_screen.enterLightFixture();
				break;
			}
			default:
			break;
		}
	}
}
