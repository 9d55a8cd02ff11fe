/*
 * Builds a screen that holds only the blue background sprite, with no input or update logic of its
 * own.
 */
using UnityEngine;
using Spine;


public class ScreenWorldBackground : ScreenBase
{
	public ScreenWorldBackground(SCREEN pId, Transform pParent, Camera pCamera) : base(pId, pParent, pCamera)
	{
	}
	
	protected override void _buildScreen()
	{
        _elementManager.addElement(new Element(new ElementProp()
        {
            sprite = Manifest.Sprite.lt_bg_blue,
        }));
	}
}
