/*
 * Builds a screen with one element, the yellow background sprite, and no other behaviour or state.
 */
using UnityEngine;

public class ScreenSplashBackground: ScreenBase
{
	public ScreenSplashBackground(SCREEN pId, Transform pParent, Camera pCamera) : base(pId, pParent, pCamera)
	{
	}

	protected override void _buildScreen()
	{
		_elementManager.addElement<Element>(new Element(new ElementProp() {
			sprite = Manifest.Sprite.lt_bg_yellow,
		}));
	}
}
