/// <summary>
/// The constructor half of DisplayStarBar (DisplayBase.cs): pCount stars in a row centred on the
/// bar, _SPACING apart. The bar starts hidden until show().
/// </summary>
public partial class DisplayStarBar
{
	public DisplayStarBar(int pCount, WMTweener pTween, float pX, float pY) : base(pTween, new ElementProp { x = pX, y = pY, z = -1 })
	{
		_stars = new Star[pCount];
		for (int i = 0; i < pCount; i++)
		{
			_stars[i] = addElement(new Star(new ElementProp { sprite = Manifest.Sprite.star, x = (i - (pCount - 1) / 2f) * _SPACING }));
		}
		visible = false;
		_refresh();
	}
}
