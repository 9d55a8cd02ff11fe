/*
 * A button with on and off icon elements that flips the music mute setting on click and then shows
 * the icon matching the new state.
 */
using System;
using UnityEngine;

public class ButtonMusicToggle: ButtonBase
{
	Element 								_assetOff;
	Element 								_assetOn;

	public 				ButtonMusicToggle			(WMTweener pTween, Camera pCamera, Func<bool> pClear, SpriteIndex pAssetOn, SpriteIndex pAssetOff, float pX, float pY, float pZ):base(pTween, pCamera, pClear, new ElementProp{ x=pX, y=pY, z=pZ })
	{
		_assetOn							= addElement<Element>( new Element(new ElementProp{ sprite=pAssetOn }) );
		// Nothing here hides either icon, so refreshIcon has to run before just one of them shows.
		_assetOff							= addElement<Element>( new Element(new ElementProp{ sprite=pAssetOff }) );
	}


	//============ disposing ===========
	public override void	dispose						()
	{
		base.dispose();
		_assetOn							= null;
		_assetOff							= null;
	}



	//============ custom hit area ===========
	protected								override float _CUSTOM_HIT_HEIGHT(){ return 65; }
	protected								override float _CUSTOM_HIT_WIDTH(){ return 60; }



	//============ render ===========
	protected								override void _doClick()
	{
		base._doClick();
		// Toggles from the shared sound state rather than a local flag, so the icon follows that
		// state even when it was muted some other way.
		SoltaRa.instance.sound.setMuteMusic( !SoltaRa.instance.sound.mutedMusic );
		refreshIcon();
	}

	public void			refreshIcon					()
	{
		// Muted shows only the off icon, and unmuted shows only the on icon.
		if (SoltaRa.instance.sound.mutedMusic)
		{
			_assetOff.visible					= true;
			_assetOn.visible					= false;
		}
		else
		{
			_assetOff.visible					= false;
			_assetOn.visible					= true;
		}
	}
}
