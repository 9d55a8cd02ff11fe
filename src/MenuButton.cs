/*
 * A spine-animated menu button whose skin is picked by its name. It plays one of two entrance
 * animations, in an active or deactivated form, then idles. Press, disabled and cancel states map
 * to spine animations, while the up and return-up states leave the track as it is.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuButton: SpineAnimatedButton
{
	protected			override float _customHitWidth				{ get { return 230; } }
	protected			override float _customHitHeight				{ get { return 190; } }

	/// <summary>
	/// pName names the button and picks its skin of the menu button skeleton.
	/// </summary>
	public MenuButton(WMTweener pTween, Camera pCamera, string pName, float pX, float pY, float pZ)
		: this(pTween, pCamera, pName, pX, pY, pZ, 0, 0, 0, 1)
	{
	}

	public MenuButton(WMTweener pTween, Camera pCamera, string pName, float pX, float pY, float pZ, float pRotX, float pRotY, float pRotZ, float pScale)
		: base(pTween, pCamera, Manifest.Asset.MenuButton, pName, pX, pY, pZ, pRotX, pRotY, pRotZ, pScale)
	{
		setSkin(pName);
	}

	public void doIntroAnimation(int pDir, bool pActive)
	{
		// Direction 0 picks the first entrance variant, and any other value picks the second.
		if (pDir == 0)
		{
			if (pActive)
			{
				setAnimation(0, "entrance_var1", 1, false, true);
			}
			else
			{
				setAnimation(0, "entrance_var1_deactivate", 1, false, true);
			}
		}
		else
		{
			if (pActive)
			{
				setAnimation(0, "entrance_var2", 1, false, true);
			}
			else
			{
				setAnimation(0, "entrance_var2_deactivate", 1, false, true);
			}
		}

		// Queued on track 0 after the entrance, so an active button loops idle and an inactive one
		// plays deactivate once.
		if (pActive)
		{
			addAnimation(0, "idle", true, 0);
		}
		else
		{
			addAnimation(0, "deactivate", false, 0);
		}
	}


	protected override void _renderUp()
	{
	}

	protected override void _renderDisabled()
	{
		setAnimation(0, "deactivate", 1, true, true);
	}
		
	protected override void _renderDown()
	{
		// The skeleton returns to its setup pose before the press animation starts.
		setToSetupPose();
		setAnimation(0, "press", 1, false, true);
		addAnimation(0, "highlight_idle", true, 0);
	}

	protected override void _renderCancelUp()
	{
		setAnimation(0, "idle", 1, true, true);
	}







	protected override void _renderReturnUp()
	{
	}

	public void rockOut(TWEEN_DIR pRotDir)
	{
		// LEFT tilts to -20 degrees while growing to 1.1 and then swings to +20 while shrinking to
		// nothing; any other direction mirrors this.
		int rot = pRotDir == TWEEN_DIR.LEFT ? -1 : 1;

		_tweener.tween(this, 0.2f, new Dictionary<string,float>(){ {"rotationZ", (float)(rot * 20)}, {"scale", 1.1f} }, true, EASE.OUT);
		_tweener.tween(this, 0.2f, new Dictionary<string,float>(){ {"rotationZ", (float)(-rot * 20)}, {"scale", 0f} }, false, EASE.IN);
	}
}
