/*
 * Drives a single Spine tool element that shows one of nine tools by playing per-tool animations,
 * dispatching tool events and playing sounds. The public calls popIn, popOut and stillSilhouette
 * each record a state and tool type, make the element visible and start a track-0 animation. Names
 * come from the switch helpers, with "_fif" appended to the pop animations when the mode is "fif".
 * Completion and event callbacks read the recorded state: finishing a pop-in animation dispatches
 * TOOL_POPPED_IN, and named animation events play sound clips.
 */
using System;
using Spine;
using UnityEngine;

/** The multi-tool open character tool. */
public class MultiTool : SpineAnimatedElement
{
	// Public properties.
	public TOY_ITEM toolType { get { return _toolType; } }

	// Private properties.
	private TOOL_STATE _toolState = TOOL_STATE.NONE;
	private TOY_ITEM _toolType;

	/// <summary>
	/// Only compared with "fif"; any other value, including null, leaves the pop animation names
	/// without a suffix.
	/// </summary>
	private String _mode;

	/// <summary>
	/// scaleX, scaleY and scaleZ default to 0 and are passed through in the ElementProp alongside
	/// the overall scale of 0.6.
	/// </summary>
	public MultiTool(String mode = null, float x = 0, float y = 0, float z = 0, float scale = 0.6f, float scaleX = 0, float scaleY = 0,
			float scaleZ = 0) : base(
			new ElementProp {asset = "Prefabs/Objects/Tools", id = "Tools", x = x, y = y, z = z, scale = scale, scaleX = scaleX, scaleY = scaleY, scaleZ = scaleZ})
	{
		// The tool starts hidden; each show method sets visible to true again before it animates.
		visible = false;
		render();
		_toolState = TOOL_STATE.NONE;

		_mode = mode;
	}

	// Puppet Methods
	public int facing()
	{
		// A scaleX of exactly 0 counts as facing right (1).
		return scaleX < 0 ? -1 : 1;
	}

	public void setFacing(int pSide)
	{
		// Writes a fixed magnitude of 0.6 with the sign of pSide, so a pSide of 0 faces right, and
		// any other scaleX magnitude is replaced.
		scaleX = pSide < 0 ? -0.6f : 0.6f;
	}

	/** Sets tool state. */
	private void _setToolState(TOOL_STATE pState)
	{
		_toolState = pState;
	}

	/** Sets tool type. */
	protected virtual void _setToolType(TOY_ITEM pItem)
	{
		// Prevent setting tool type to "NONE" to avoid error.
		if(pItem == TOY_ITEM.NONE)
		{
			// Keeps the previous tool type, so any event dispatched afterwards still carries that
			// earlier tool.
			return;
		}

		// Set tool.
		_toolType = pItem;
	}

	/** Makes the specified tool pop in. */
	public void popIn(TOY_ITEM pItem, bool pFireEvent = true)
	{
		// Set tool state.
		_setToolState(TOOL_STATE.POP_IN);

		// Set tool type.
		_setToolType(pItem);

		// Make visible.
		visible = true;

		// Set animation.
		setAnimation(0, _getAnimPopIn(pItem) + (_mode == "fif"? "_fif" : string.Empty), 1, false, true);

		// This start event fires at once; TOOL_POPPED_IN follows later, from
		// _handleAnimationComplete.
		if(pFireEvent)
		{
			// Dispatch event.
			SoltaRa.instance.dispatcher.dispatchEvent(
				WMEvent.eventWithKeysAndObjects(EVENT.TOOL_POPPED_IN_START,
				new object[] { "tool", _toolType }));
		}
	}

	/** Makes the specified tool pop out. */
	public void popOut(TOY_ITEM pItem, bool pFireEvent = true)
	{		
		// Set tool state.
		_setToolState(TOOL_STATE.POP_OUT);

		// Set tool type.
		_setToolType(pItem);

		// Make visible.
		visible = true;

		// Set animation.
		setAnimation(0, _getAnimPopOut(pItem) + (_mode == "fif"? "_fif" : string.Empty), 1, false, true);

		// Unlike popIn, no later completion event follows for a pop-out.
		if (pFireEvent)
		{
			// Dispatch event.
			SoltaRa.instance.dispatcher.dispatchEvent(
				WMEvent.eventWithKeysAndObjects(EVENT.TOOL_POPPED_OUT,
						new object[] { "tool", _toolType }));
		}
	}

	/** Display the specified tool silhouette without animation. */
	public void stillSilhouette(TOY_ITEM pItem)
	{
		// Set tool state.
		_setToolState(TOOL_STATE.STILL);

		// Set tool type.
		_setToolType(pItem);

		// Show.
		visible = true;

		// Set animation.
		setAnimation(0, _getAnimStillSilhouette(pItem), 1, /* loop */ false);
	}

	/* Hide the tool silhouette. */
	public void popOutSilhouette (TOY_ITEM pItem)
	{
		// Make invisible.
		visible = false;
  }

	/** Gets animation name for pop in tool. */
	private string _getAnimPopIn(TOY_ITEM pItem)
	{
		// Unmatched items, NONE included, return null. In C# concatenation null acts as empty, so
		// the animation name becomes "" or "_fif". Example: DRILL in "fif" mode gives
		// "drill_pop_in_fif".
		switch (pItem)
		{
			case TOY_ITEM.DRILL:
				return "drill_pop_in";
			case TOY_ITEM.HAMMER:
				return "hammer_pop_in";
			case TOY_ITEM.LEVEL:
				return "level_pop_in";
			case TOY_ITEM.MEASURING_TAPE:
				return "tape_pop_in";
			case TOY_ITEM.PLIERS:
				return "pliers_pop_in";
			case TOY_ITEM.SCREWDRIVER_FLAT:
				return "flat_pop_in";
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
				return "phillips_pop_in";
			case TOY_ITEM.WRENCH_CRESCENT:
				return "wrench_pop_in";
			case TOY_ITEM.WRENCH_SOCKET:
				return "socket_pop_in";
			default:
				return null;
		}
	}
                
	/** Gets animation name for pop out tool, regardless of whether character is holding it. */
	private string _getAnimPopOut(TOY_ITEM pItem)
	{
		// Same mapping as _getAnimPopIn with a "_pop_out" ending; unmatched items return null.
		switch (pItem)
		{
			case TOY_ITEM.DRILL:
				return "drill_pop_out";
			case TOY_ITEM.HAMMER:
				return "hammer_pop_out";
			case TOY_ITEM.LEVEL:
				return "level_pop_out";
			case TOY_ITEM.MEASURING_TAPE:
				return "tape_pop_out";
			case TOY_ITEM.PLIERS:
				return "pliers_pop_out";
			case TOY_ITEM.SCREWDRIVER_FLAT:
				return "flat_pop_out";
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
				return "phillips_pop_out";
			case TOY_ITEM.WRENCH_CRESCENT:
				return "wrench_pop_out";
			case TOY_ITEM.WRENCH_SOCKET:
				return "socket_pop_out";
			default:
				return null;
		}
	}

	/** Returns the silhouette still animation for pop out tool. */
	private string _getAnimStillSilhouette(TOY_ITEM pItem)
	{
		// These names get no "_fif" suffix because stillSilhouette appends nothing.
		switch (pItem)
		{
			case TOY_ITEM.DRILL:
				return "drill_still_black";
			case TOY_ITEM.HAMMER:
				return "hammer_still_black";
			case TOY_ITEM.LEVEL:
				return "level_still_black";
			case TOY_ITEM.MEASURING_TAPE:
				return "tape_still_black";
			case TOY_ITEM.PLIERS:
				return "pliers_still_black";
			case TOY_ITEM.SCREWDRIVER_FLAT:
				return "flat_still_black";
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
				return "phillips_still_black";
			case TOY_ITEM.WRENCH_CRESCENT:
				return "wrench_still_black";
			case TOY_ITEM.WRENCH_SOCKET:
				return "socket_still_black";
			default:
				return null;
		}
  }

	protected override void _handleAnimationEnd(TrackEntry t)
	{
		switch(_toolState)
		{
			case TOOL_STATE.POP_OUT:
				break;
		}
	}

	protected override void _handleAnimationComplete(TrackEntry t)
	{
		// The base handler runs first, then this state-specific handling.
		base._handleAnimationComplete(t);

		switch(_toolState)
		{
			// The substring test also matches the "_fif" variants, since "drill_pop_in_fif"
			// contains "pop_in".
			case TOOL_STATE.POP_IN:
				// Dispatch event.
				if (t.animation.name.IndexOf("pop_in") > -1)
				{
					SoltaRa.instance.dispatcher.dispatchEvent(
						WMEvent.eventWithKeysAndObjects(EVENT.TOOL_POPPED_IN,
							new object[] { "tool", _toolType }));
				}
				break;
		}
	}

	protected override void _handleAnimationEvent(TrackEntry t, global::Spine.Event e)
	{
		base._handleAnimationEvent(t, e);

		// Spine animation events are matched by their string form; any unlisted name is ignored.
		// Each match plays one clip with the same arguments (1, true).
		switch (e.ToString())
		{
			case "sfx_16":
				SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_16", 1, true);
				break;
			case "sfx_17":
				SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_17_a", 1, true);
				break;
			case "sfx_18":
				SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_18_a", 1, true);
				break;
			case "sfx_19":
				SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_19", 1, true);
				break;
			case "sfx_20":
				SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_20", 1, true);
				break;
			case "sfx_23":
				SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_23_c", 1, true);
				break;
		}
	}

	/**  Play tool's name VO. */
	public static WMSoundClip playNameVO(TOY_ITEM pItem)
	{
		// Static, so the name voice-over can play without an instance; the returned clip lets the
		// caller follow or stop it.
		return SoltaRa.instance.sound.playClip(_getNameVO(pItem), 1, true);
	}

	/**  Gets name vo path for tool. */
	private static string _getNameVO(TOY_ITEM pItem)
	{
		switch (pItem)
		{
			case TOY_ITEM.DRILL:
				return "Sound/vo/VO_029";
			case TOY_ITEM.HAMMER:
				return "Sound/vo/VO_046";
			case TOY_ITEM.LEVEL:
				return "Sound/vo/VO_060";
			case TOY_ITEM.MEASURING_TAPE:
				return "Sound/vo/VO_041";
			case TOY_ITEM.PLIERS:
				return "Sound/vo/VO_055";
			case TOY_ITEM.SCREWDRIVER_FLAT:
				return "Sound/vo/VO_036";
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
				return "Sound/vo/VO_063";
			case TOY_ITEM.WRENCH_CRESCENT:
				return "Sound/vo/VO_050";
			case TOY_ITEM.WRENCH_SOCKET:
				return "Sound/vo/VO_049";
			default:
				// The invalid item is logged and null is returned, which playNameVO then passes to
				// playClip.
				Debug.Log("[MultiTool](_getNameVO) Invalid TOY_ITEM: " + pItem);
				return null;
		}
	}

	/// <summary>
	/// POP_IN is the only state the completion handler acts on. STILL is set only by
	/// stillSilhouette.
	/// </summary>
	private enum TOOL_STATE
	{
		NONE,
		POP_IN,
		STILL,
		POP_OUT
	}
}
