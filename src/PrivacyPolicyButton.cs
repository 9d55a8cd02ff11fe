/*
 * A button showing a localized privacy policy label, with a 200 by 100 hit area.
 */
using System;
using UnityEngine;

public class PrivacyPolicyButton: ButtonBase
{
	public 				PrivacyPolicyButton				(WMTweener tween, Camera pCamera, Func<bool> clearing, float pX=0, float pY=0, float pZ=0):base(tween, pCamera, clearing, new ElementProp{ x=pX, y=pY, z=pZ })
	{
		TextLocalized t						= addElement<TextLocalized>( new TextLocalized(new TextBaseProp{ text="privacy_policy", fontSize=200 }) );
		// Layer 5 is Unity's built-in UI layer.
		t.layer								= 5;
	}
	protected override float _CUSTOM_HIT_WIDTH(){ return 200; }
	protected override float _CUSTOM_HIT_HEIGHT(){ return 100; }
}
