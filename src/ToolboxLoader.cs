/// <summary>
/// A loading display that adds a spine loader and moves the inherited bar, background and overlay
/// down. It starts the loader's shake and plays its completion animation on request.
/// </summary>
public class ToolboxLoader: DisplayLoader
{
	SpineLoader								_spineLoader;

	public 				ToolboxLoader				(WMTweener pTween, float pX, float pY) :base(pTween, pX, pY)
	{
		_spineLoader						= addElement<SpineLoader>( new SpineLoader() );
		_bar.y = 238.29788f;
		_loadOverlay.y = 243.47827f;
		_loadBG.y = 243.47827f;
		_spineLoader.startIdleAnim();
	}

	public override void dispose ()
	{
		base.dispose ();
		_spineLoader = null;
	}

	public void playCompleteLoadAnim()
	{
		_spineLoader.loadComplete();
	}
}
