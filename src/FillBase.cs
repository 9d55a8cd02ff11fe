/*
 * A black block sprite scaled by a third of the stage width on both axes, placed at depth z.
 */
using UnityEngine;

public class FillBase: Element
{
	public 				FillBase				(float z=10):base(new ElementProp{ sprite=Manifest.Sprite.white_block, x=0, y=0, z=z })
	{
		setColor(0, 0, 0, 255);
		scaleX = scaleY						= ConstantsApp.STAGE_WIDTH/3f;
	}
}
