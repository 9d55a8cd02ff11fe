/*
 * Wraps the blueprint effect prefab as a Spine-animated element and tells the owning blueprint
 * script when its screen-burst animation finishes. The constructor stores the script. On each
 * completion the base handler runs first, then the finished track's animation name decides whether
 * the script's onScreenBurstComplete is called. Disposal releases the script reference after the
 * base cleanup.
 */
using UnityEngine;
using Spine;

public class BlueprintsSpineFX : SpineAnimatedElement
{
	/// <summary>
	/// Script that receives the burst-complete notification; set once in the constructor and
	/// cleared in dispose.
	/// </summary>
	private ScriptBlueprintsBase _blueprintsScript;
	
	/// <summary>
	/// Only position, rotation and a uniform scale can be set; the asset path is always the
	/// blueprint effect prefab.
	/// </summary>
	public BlueprintsSpineFX( ScriptBlueprintsBase pScript, float pX = 0, float pY = 0, float pZ = 0, float pRotX = 0, float pRotY = 0, float pRotZ = 0, float pScale = 1 ) : base( new ElementProp() {
                                                                                                                                                                           asset = "Prefabs/FX/BlueprintsFX", 
                                                                                                                                                                           x = pX,
                                                                                                                                                                           y = pY,
                                                                                                                                                                           z = pZ,
                                                                                                                                                                           rotX = pRotX,
                                                                                                                                                                           rotY = pRotY,
                                                                                                                                                                           rotZ = pRotZ,
                                                                                                                                                                           scale = pScale } )
	{
		_blueprintsScript = pScript;
	}
	
	public override void dispose ()
	{
		base.dispose();

		// Cleared only after base disposal has run.
		_blueprintsScript = null;
	}
	
	protected override void _handleAnimationComplete ( Spine.TrackEntry t )
	{
		// Base completion handling runs before the script is notified.
		base._handleAnimationComplete(t);

		// Matching is by animation name, so any animation other than "ScreenBurst" completing
		// leaves the script untouched.
		switch( t.animation.name )
		{
			case "ScreenBurst": _blueprintsScript.onScreenBurstComplete(); break;
		}
	}
}
