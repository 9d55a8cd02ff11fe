/*
 * A progress bar display that reads the update progress percentage from the shared store on
 * refresh. It stretches the fill sprite from a fixed left edge, between a background and an
 * overlay.
 */
using System;
using UnityEngine;

public class DisplayUpdate: DisplayBase
{
	protected Element 						_bar, _loadBG, _loadOverlay;
	float 									_progress;
	const float 							_BAR_WIDTH			= 260;
	const float 							_BAR_WIDTH_ACTUAL	= 6;
	const float 							_BAR_HEIGHT			= 41;
	float									_barScaleMax		= 14;



	public 				DisplayUpdate				(WMTweener pTween, float pX, float pY):base(pTween, new ElementProp{ x=pX, y=pY, z=-2 })
	{
		_root.layer							= LayerMask.NameToLayer("UI");

		_progress							= 0;

		_barScaleMax						= 43.333332f;


		_loadBG								= addElement<Element>( new Element(new ElementProp{ sprite=Manifest.Sprite.loader_bg }) );
		_bar 								= addElement<Element>( new Element(new ElementProp{ sprite=Manifest.Sprite.loader_fill, scaleX=0, x=-130, y=0, z=-1 }) );
		_loadOverlay 						= addElement<Element>( new Element(new ElementProp{ sprite=Manifest.Sprite.loader_top, scale=1, z=-2 }) );
	}



	//============ destroy ===========
	public override void	dispose						()
	{
		base.dispose();

		_bar								= null;
		_loadOverlay						= null;
		_loadBG								= null;
	}





	//============ core ===========
	public override void	update						(float dt)
	{
		base.update(dt);
	}




	//============ display ===========
	protected override CLOUD _updateValue			(){ return CLOUD.FLOAT_UPDATE_PROGRESS; }
	protected override void	_refresh				()
	{
		_progress 							= SoltaRa.instance.getFloat( _updateValue() );

		if (_bar != null)
		{
			// Progress is a percentage, and the fill scale is capped at _barScaleMax. For example,
			// 50 gives 21.67, and 150 is capped at 43.33.
			_bar.scaleX 					= Math.Min(_progress/100.0f * _barScaleMax, _barScaleMax);
			// Each scale unit is 6 wide, so moving the fill left by half the missing width keeps
			// its left edge fixed: scale 0 gives x -130, and full scale gives 0.
			_bar.x							= ( (_bar.scaleX - _barScaleMax) * _BAR_WIDTH_ACTUAL ) * 0.5f;
		}
	}
}
