using System;
using System.Collections.Generic;

/** An abstract representation of a tool object. */
public class Tool : RFIDElement
{
	// Enumerations.
	public enum ENTER_TYPE
	{
		NONE,
		APPEAR,
		BOUNCE,
		BOUNCE_SCALE,
		FADE_IN,
		SCALE_UP,
		SPLASH
	}

	public enum LEAVE_TYPE
	{
		NONE,
		FADE_OUT,
		FLING,
		SCALE_DOWN,
		LIFT
	}

	// Protected properties.
	protected ENTER_TYPE _enterType = ENTER_TYPE.NONE;
	protected LEAVE_TYPE _leaveType = LEAVE_TYPE.NONE;
	protected WMTweener _tweener;

	// Animations - the front and the back usually represent separate skins - very useful when you want to be able to mix and match front/back animations.
	protected SpineAnimatedElement _frontAnimation;
	protected SpineAnimatedElement _backAnimation;

	// The rotational velocity in degrees.
	protected float _rotationalVelocity = 0;

  // The rotational acceleration.
	protected float _rotationalAcceleration = 0;

	// The timer slice.
	private float _timerSlice = 0;

	// Used to create the artwork animations (food items).
	protected Element _food;

	protected float _shadowScaleX = 1;
	protected float _shadowScaleY = 1;

	// Offsets for ten spot shadow
	protected float _shadowOffsetX = 0;
	protected float _shadowOffsetY = 20;

	/**
 * Constructor.
 * @param toyItem The correlating TOY_ITEM constant that represents this tool in the stage's registry.
 * @param pProp The element property object.
 */
	public Tool(WMTweener tweener, TOY_ITEM toyItem, ElementProp pProp) : base(null, /* movieClip */ toyItem, pProp)
	{
		_tweener = tweener;
		// Artwork goes in a child element so that enter and leave tweens move, scale, spin or fade
		// the art while the element itself keeps its stage position.
		_food = addElement(new Element(new ElementProp()));
	}

	public override void dispose()
	{
		// Tweens are stopped before base disposal and before the tweener reference is cleared,
		// while both targets are still live.
		_tweener.stop(_food);
		_tweener.stop(this);

		base.dispose();

		_tweener = null;
		_frontAnimation = null;
		_backAnimation = null;
		_food = null;
	}

	protected override void _addEventListeners()
	{
		base._addEventListeners();
	}

	protected override void _removeEventListeners()
	{
		base._removeEventListeners();
	}

	public override void update(float dt)
	{
		// If there is rotational velocity set up...
		if (_rotationalVelocity != 0)
		{
			// Then rotate our artwork.
			_food.rotation += _rotationalVelocity * dt;
		}

		// If there is rotational acceleration set up...
		if (_rotationalAcceleration != 0)
		{
			// Then add the acceleration to the velocity.
			_rotationalVelocity += _rotationalAcceleration * dt;
		}

		// A delayed slice counts down here; slice(0) then runs _slice at once because the delay is
		// 0.
		if (_timerSlice > 0)
		{
			_timerSlice -= dt;
			if (_timerSlice <= 0)
			{
				slice(0);
			}
		}

		base.update(dt);
	}


	// ENTER TYPES***************************************************************

	public void enterAppear(float x, float y)
	{
		_rfidStageState = RFID_STAGE_STATE.ON;
		_leaveType = LEAVE_TYPE.NONE;
		_enterType = ENTER_TYPE.APPEAR;
		// _reset zeroes x, y and scale, so the position has to be set afterwards or it would be
		// lost.
		_reset();
		this.x = x;
		this.y = y;
		visible = true;
		render();

		// Appear has no tween, so entry completes in the same call.
		_handleEnterComplete();
	}

	public void enterBounceScale(float x, float y, float z, float scale, bool shadow = true)
	{
		_rfidStageState = RFIDElement.RFID_STAGE_STATE.ON;
		_leaveType = LEAVE_TYPE.NONE;
		_enterType = ENTER_TYPE.BOUNCE_SCALE;
		_reset();
		visible = true;
		_food.x = 0;
		// The art starts 1000 units above its anchor and drops in over 0.375 s.
		_food.y = -1000;
		this.x = x;
		this.y = y;
		this.z = z;
		this.scaleX = this.scaleY = scale;
		render();
		// Squash offsets come from this drop height: 624 × 0.05 = 31.2 units down on landing, then
		// 624 × 0.0125 = 7.8 units up on the rebound.
		float moveY = 624;
		// Only the first tween overwrites; the later three pass false so they queue behind it as
		// one chain, and only the last one completes the entry.
		_tweener.tween(_food, 0.375f, new Dictionary<string, float> { { "y", 0 } }, /* overwrite */ true, EASE.QUAD_IN, 0, string.Empty);
		_tweener.tween(_food, 0.125f, new Dictionary<string, float> { { "scaleX", 1.05f }, { "scaleY", 0.95f }, { "y", moveY * 0.05f } }, /* overwrite */ false, EASE.QUAD, 0, string.Empty);
		_tweener.tween(_food, 0.125f, new Dictionary<string, float> { { "scaleX", 0.975f }, { "scaleY", 1.025f }, { "y", -moveY * 0.0125f } }, /* overwrite */ false, EASE.QUAD, 0, string.Empty);
		// scaleX is left at 0.975 from the step before; only scaleY is set back to 1.
		_tweener.tween(_food, 0.125f, new Dictionary<string, float> { { "scaleY", 1 }, { "y", 0 } }, /* overwrite */ false, EASE.QUAD, 0, string.Empty)
			.onComplete(() => _handleEnterComplete());
	}

	public void enterScaleUp(float x, float y, float z, float scale)
	{
		_rfidStageState = RFIDElement.RFID_STAGE_STATE.ON;
		_leaveType = LEAVE_TYPE.NONE;
		_enterType = ENTER_TYPE.SCALE_UP;
		_reset();
		_food.scaleX = _food.scaleY = 0;
		this.x = x;
		this.y = y;
		this.z = z;
		visible = true;
		render();
		_tweener.tween(_food, 0.2f, new Dictionary<string, float> { { "scaleX", scale }, { "scaleY", scale } }, /* overwrite */ true, EASE.QUAD_OUT, 0, string.Empty)
			.onComplete(() => _handleEnterComplete());
	}

	public void enterScaleUpWithShadow(float x, float y, float z, float scale)
	{
		_rfidStageState = RFIDElement.RFID_STAGE_STATE.ON;
		_leaveType = LEAVE_TYPE.NONE;
		_enterType = ENTER_TYPE.SCALE_UP;
		_reset();
		_food.scaleX = _food.scaleY = 0;
		this.x = x;
		this.y = y;
		this.z = z;
		visible = true;
		render();
		_tweener.tween(_food, 0.2f, new Dictionary<string, float> { { "scaleX", scale }, { "scaleY", scale } }, /* overwrite */ true, EASE.QUAD_OUT, 0, string.Empty)
			.onComplete(() => _handleEnterComplete());
	}

	/// <summary>
	/// Completion always clears the enter type, so each enter must set it again or this logs an
	/// error.
	/// </summary>
	protected override void _handleEnterComplete(params Object[] parameters)
	{
		switch (_enterType)
		{
			case ENTER_TYPE.NONE:
				UnityEngine.Debug.LogError("(Food)[_handleEnterComplete] The enter type cannot be none. Did you forget to set it?");
				break;
			case ENTER_TYPE.SPLASH:
				visible = false;
				break;
		}

		// Cleared before the base call so that any follow-up the base starts sees no entry in
		// progress.
		_enterType = ENTER_TYPE.NONE;
		base._handleEnterComplete(parameters);
	}

	public void leaveFling()
	{
		// If there is already a leave animation or are being applied, then don't do anything.
		if (_leaveType != LEAVE_TYPE.NONE) return;

		// Set the leave type.
		_leaveType = LEAVE_TYPE.FLING;
		_rfidStageState = RFIDElement.RFID_STAGE_STATE.LEAVING;

		// Set our initial rotational velocity.
		_rotationalVelocity = 200;

		// Set our rotational acceleration.
		_rotationalAcceleration = 7500;

		// Hide shadow.
		_hideShadow();

		// Tween.
		_tweener.tween(_food, 0.050f, new Dictionary<string, float> { { "y", -100 } }, /* overwrite */ true, EASE.QUAD_OUT, 0, "y");
		// The two y tweens are queued: a 0.05 s hop up to -100, then a 0.55 s fall to 1000. That
		// totals 0.6 s, matching the x tween, so only the x tween needs the completion handler.
		_tweener.tween(_food, 0.550f, new Dictionary<string, float> { { "y", 1000 } }, /* overwrite */ false, EASE.QUAD_IN, 0, "y");
		// Overwrite is on, but its key "x" differs from the "y" tweens, so they do not cancel each
		// other.
		_tweener.tween(_food, 0.6f, new Dictionary<string, float> { { "x", 600 }, { "z", -3 } }, /* overwrite */ true, EASE.LINEAR, 0, "x")
			.onComplete(() => _handleLeaveComplete());
	}

	public void leaveLiftWithoutShadow()
	{
		// If there is already a leave animation or are being applied, then don't do anything.
		if (_leaveType != LEAVE_TYPE.NONE) return;

		// Set the leave type.
		_leaveType = LEAVE_TYPE.LIFT;
		_rfidStageState = RFIDElement.RFID_STAGE_STATE.LEAVING;

		// Tween.
		_tweener.tween(this, 0.375f, new Dictionary<string, float> { { "y", -1000 } }, /* overwrite */ false, EASE.QUAD_IN, 0, "y")
			.onComplete(() => _handleLeaveComplete());
	}


	public void leaveScaleDown()
	{
		// If there is already a leave animation or are being applied, then don't do anything.
		if (_leaveType != LEAVE_TYPE.NONE) return;

		// Set the leave type.
		_leaveType = LEAVE_TYPE.SCALE_DOWN;
		_rfidStageState = RFIDElement.RFID_STAGE_STATE.LEAVING;

		// Hide shadow.
		_hideShadow();

		// Tween.
		_tweener.tween(_food, 0.200f, new Dictionary<string, float> { { "scale", 0 } }, /* overwrite */ true, EASE.QUAD_IN, 0, string.Empty)
			.onComplete(() => _handleLeaveComplete());
	}


	public void leaveFadeOut()
	{
		// If there is already a leave animation or are being applied, then don't do anything.
		if (_leaveType != LEAVE_TYPE.NONE) return;

		// Set the leave type.
		_leaveType = LEAVE_TYPE.FADE_OUT;
		_rfidStageState = RFIDElement.RFID_STAGE_STATE.LEAVING;

		// Hide shadow.
		_hideShadow();

		// Tween.
		_tweener.tween(_food, 0.200f, new Dictionary<string, float> { { "alpha", 0 } }, /* overwrite */ true, EASE.QUAD_IN, 0, string.Empty)
			.onComplete(() => _handleLeaveComplete());
	}

	protected void _hideShadow()
	{}

	protected override void _handleLeaveComplete(params Object[] parameters)
	{
		// Clears the guard so leave methods work again, and puts both Spine animations back in
		// their setup pose.
		_leaveType = LEAVE_TYPE.NONE;
		// Needs both front and back animations to have been assigned before any leave finishes.
		_frontAnimation.setToSetupPose();
		_backAnimation.setToSetupPose();
		visible = false;

		base._handleLeaveComplete(parameters);
	}

	public void moveTo(float x, float y, float z = -0.1f)
	{
		_tweener.tween(this, 0.3f, new Dictionary<string, float> { { "x", x }, { "y", y }, { "z", z } }, /* overwrite */ true, EASE.QUAD_IN, 0, string.Empty);
	}

	/**
	 * Resets the food item so we can animate on or off again.
	 */
	protected void _reset()
	{
		// Reset properties.
		scaleX = scaleY = 1;

		// Reset properties.
		_rotationalVelocity = 0;
		_rotationalAcceleration = 0;
		// Sets the element's own position, so every enter sets x and y only after calling _reset.
		y = x = 0;
		_food.x = _food.y = _food.rotation = 0;
		// The art sits slightly in front of the element along z.
		_food.z = -0.02f;
		_food.scaleX = _food.scaleY = 1;
		_food.alpha = 1;

		// Kill any tweens.
		_tweener.stop(this);
		_tweener.stop(_food);

		// Runs after the tweens are stopped, so the idle animation starts from the reset state.
		idle();
	}

	public virtual void slice(float delay = 0)
	{
		// A delay of exactly 0 slices at once; any other value only starts the countdown that
		// update runs, so a negative delay never slices.
		if (delay == 0)
		{
			_slice();
		}
		else
		{
			_timerSlice = delay;
		}
	}

	protected virtual void _slice()
	{
	}

	/**
	 * Plays normal idle loop animation.
	 */
	public virtual void idle()
	{
	}

	private void _splash(params Object[] parameters)
	{
	}
}
