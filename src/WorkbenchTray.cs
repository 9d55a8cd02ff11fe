/*
 * A Spine-animated workbench tray that shows up to three tools in slots 0 to 2, with the newest
 * tool always placed in slot 2. The _tools array is the model. _setToolSlot keeps it in step with
 * the Spine slot attachments, and refreshAttachments rebuilds every attachment from the array
 * after each animation change. A slide-back animation drives the shift of tools toward slot 0,
 * which happens only when that animation completes in _handleAnimationComplete.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorkbenchTray:SpineAnimatedElement
{
	/// <summary>
	/// Three entries indexed by slot; TOY_ITEM.NONE marks an empty slot.
	/// </summary>
	private TOY_ITEM[]	_tools;	
	private string 		_mode;
	/// <summary>
	/// Recency indices read by _getOldestSlot; -1 means none.
	/// </summary>
	private int			_lastToolSlot;
	private int			_secondLastToolSlot;

	public WorkbenchTray(

		string 		mode 	= null,
		float 		x		= 0,
		float 		y		= 0,
		float 		z		= 0,
		float 		scale	= 0.6f,
		float 		scaleX	= 0,
		float 		scaleY	= 0,
		float 		scaleZ	= 0):base(new ElementProp()
		{
			asset 	= "Prefabs/Objects/ToolsDown",
			id 		= "Tray",
			x 		= x,
			y 		= y,
			z 		= z,
			scale 	= scale,
			scaleX 	= scaleX,
			scaleY 	= scaleY,
			scaleZ 	= scaleZ
		})
	{
		render();
		_mode = mode;
		setAnimation( 0, _mode == "fif" ? "bench_fif" : "bench_still", 1, false, true);
		// The array must exist before refreshAttachments runs, because that method loops over it.
		_tools = new TOY_ITEM[3];
		refreshAttachments();
		_lastToolSlot = -1;
		_secondLastToolSlot = -1;
	}
	public TOY_ITEM[] tools
	{
		get{ return _tools;}
	}
	/// <summary>
	/// First clears all three slot variants of every tool (for example HAMMER gives
	/// "hammer_downsize", "hammer_downsize2" and "hammer_downsize3"), then re-shows each non-empty
	/// array entry. Stale attachments therefore never survive a change to the array.
	/// </summary>
	public void refreshAttachments()
	{
		List<TOY_ITEM> list 	= ToyManager.instance.getToolEnumList();
		list.Remove( TOY_ITEM.NONE);
		foreach( TOY_ITEM type in list)
		{
			setAttachment( getSlotByToolType(type,0), null);
			setAttachment( getSlotByToolType(type,1	), null);
			setAttachment( getSlotByToolType(type,2), null);
		}
		for( int i=0;i<_tools.Length;i++)
		{
			if( _tools[i] != TOY_ITEM.NONE)
			{
				_setToolSlot( i, _tools[i], true);
			}
		}
	}
	/// <summary>
	/// With slot 2 empty nothing shifts. Otherwise the slide-back animation starts, and the array
	/// moves only once it completes.
	/// </summary>
	public void shiftOldToolsBack()
	{
		if( _tools[2] == TOY_ITEM.NONE)
		{
			return;
		}
		setAnimation( 0, "bench_still_slideback", 1, false, true);
		refreshAttachments();
	}
	/// <summary>
	/// Shifts the tools left by one, so [A, B, C] becomes [B, C, NONE] and A is dropped.
	/// refreshAttachments then redraws the attachments from the new array.
	/// </summary>
	private void _onSlidebackComplete()
	{
		_tools[0] = _tools[1];
		_tools[1] = _tools[2];
		_tools[2] = TOY_ITEM.NONE;
		setAnimation( 0, "bench_still", 1, false, true);
		refreshAttachments();
	}
	/// <summary>
	/// Removing an existing copy first keeps a tool from appearing in two slots, then the tool goes
	/// into slot 2.
	/// </summary>
	public void addTool( TOY_ITEM pTool)
	{
		if( System.Array.IndexOf( _tools, pTool) > -1)
		{
			removeTool( pTool);
		}
		setTool( pTool);
	}
	/// <summary>
	/// Returns the first empty slot if there is one. Otherwise it prefers 1, then 0, skipping any
	/// slot that is the last or second-last used. Example: a full tray with last=1 and
	/// secondLast=-1 gives 0.
	/// </summary>
	private int _getOldestSlot()
	{
		int index = System.Array.IndexOf( _tools, TOY_ITEM.NONE);
		if( index > -1)
		{
			return index;
		}
		if( _lastToolSlot != 1 && _secondLastToolSlot != 1)
		{
			return 1;
		}
		if( _lastToolSlot != 0 && _secondLastToolSlot != 0)
		{
			return 0;
		}
		return 2;
	}
	/// <summary>
	/// Whatever tool sits in slot 2 is cleared, not moved, before the new tool takes its place.
	/// </summary>
	public void setTool( TOY_ITEM pTool)
	{
		if( _tools[2] != TOY_ITEM.NONE)
		{
			_setToolSlot( 2, _tools[2], false);
		}
		_setToolSlot( 2, pTool, true);
	}
	public void removeTool( TOY_ITEM pTool)
	{
		for( int i=0;i<_tools.Length;i++)
		{
			if( _tools[i] == pTool)
			{
				_setToolSlot( i, pTool, false);
				// Forgets the recency index if it pointed at the cleared slot.
				if( _lastToolSlot == i)
				{
					_lastToolSlot = -1;
				}
				if( _secondLastToolSlot == i)
				{
					_lastToolSlot = -1;
				}
			}
		}
	}
	/// <summary>
	/// Hides and empties every occupied slot; the recency indices are left unchanged.
	/// </summary>
	public void clearTray()
	{
		for( int i=0;i<_tools.Length;i++)
		{
			if( _tools[i] != TOY_ITEM.NONE)
			{
				_setToolSlot( i, _tools[i], false);
			}
		}
	}
	public bool hasTool( TOY_ITEM pTool)
	{
		return System.Array.IndexOf( _tools, pTool) > -1;
	}
	/// <summary>
	/// NONE is ignored. The slot name carries the index suffix while the attachment is always the
	/// base name. Example: DRILL at slot 1 sets slot "drill_downsize2" to "drill_downsize", or to
	/// null when hiding.
	/// </summary>
	private void _setToolSlot( int pSlotIndex, TOY_ITEM pTool, bool pShow)
	{
		if( pTool == TOY_ITEM.NONE)
		{
			return;
		}
		setAttachment( getSlotByToolType( pTool, pSlotIndex), pShow ? getAttachmentByToolType( pTool) : null);
		_tools[pSlotIndex] = pShow ? pTool : TOY_ITEM.NONE;
	}
	/// <summary>
	/// Only true plays a glow animation, picked by whether mode is "fif"; false leaves the tray
	/// unchanged.
	/// </summary>
	public void toggleHighlight( bool pShow)
	{
		if( pShow)
		{
			setAnimation( 0, _mode == "fif" ? "bench_fif_glow" : "bench_still_glow", 1, false, true);
		}
		else
		{
			return;
		}
		refreshAttachments();
	}
	public void wiggleFrontTool()
	{
		setAnimation( 0, "wiggle", 1, false, true);
		refreshAttachments();
	}
	public void toggleTreatment( bool pShow)
	{
	}
	public void slideTrayOff()
	{
		setAnimation( 0, "bench_activate", 1, false, true);
		refreshAttachments();
	}
	public void slideTrayOn()
	{
		setAnimation( 0, "bench_deactivate", 1, false, true);
		refreshAttachments();
	}
	/// <summary>
	/// Fills slots from 2 downward with tools whose tag is connected, in ToyManager's list order,
	/// and stops after three. Slots not reached keep their current contents.
	/// </summary>
	public void setupConnectedTools()
	{
		List<TOY_ITEM> list 	= ToyManager.instance.getToolEnumList();
		list.Remove( TOY_ITEM.NONE);
		int slot = 2;
		foreach( TOY_ITEM tool in list)
		{
			if( ToyManager.instance.isToolTagConnected(tool))
			{
				_setToolSlot( slot, tool, true);
				slot--;
				if( slot < 0)
				{
					break;
				}
			}
		}
	}
	/// <summary>
	/// Returns null for tools not listed, including NONE.
	/// </summary>
	private string getAttachmentByToolType( TOY_ITEM pTool)
	{
		switch( pTool)
		{
			case TOY_ITEM.DRILL:
				return "normal_tools/drill_downsize";
			case TOY_ITEM.HAMMER:
				return "normal_tools/hammer_downsize";
			case TOY_ITEM.LEVEL:
				return "normal_tools/level_downsize";
			case TOY_ITEM.MEASURING_TAPE:
				return "normal_tools/tape";
			case TOY_ITEM.PLIERS:
				return "normal_tools/pliers_downsize";
			case TOY_ITEM.SCREWDRIVER_FLAT:
				return "normal_tools/flat_downsize";
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
				return "normal_tools/phillips_downsize";
			case TOY_ITEM.WRENCH_CRESCENT:
				return "normal_tools/wrench_downsize";
			case TOY_ITEM.WRENCH_SOCKET:
				return "normal_tools/socket_downsize";
			default:
				return null;
		}
	}
	/// <summary>
	/// Index 0 adds no suffix, and any index n above 0 adds n+1. Example: (LEVEL, 2) gives
	/// "normal_tools/level_downsize3". Unlisted tools return null.
	/// </summary>
	private string getSlotByToolType( TOY_ITEM pTool, int pNum)
	{
		string target=null;
		switch( pTool)
		{
			case TOY_ITEM.DRILL:
				target = "normal_tools/drill_downsize";
				break;
			case TOY_ITEM.HAMMER:
				target = "normal_tools/hammer_downsize";
				break;
			case TOY_ITEM.LEVEL:
				target = "normal_tools/level_downsize";
				break;
			case TOY_ITEM.MEASURING_TAPE:
				target = "normal_tools/tape";
				break;
			case TOY_ITEM.PLIERS:
				target = "normal_tools/pliers_downsize";
				break;
			case TOY_ITEM.SCREWDRIVER_FLAT:
				target = "normal_tools/flat_downsize";
				break;
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
				target = "normal_tools/phillips_downsize";
				break;
			case TOY_ITEM.WRENCH_CRESCENT:
				target = "normal_tools/wrench_downsize";
				break;
			case TOY_ITEM.WRENCH_SOCKET:
				target = "normal_tools/socket_downsize";
				break;
		}
		if( target == null)
		{
			return null;
		}
		target += (pNum > 0)? ""+(pNum+1):"";
		return target;
	}
	/// <summary>
	/// The base runs first. Only the end of the slide-back animation triggers the array shift.
	/// </summary>
	protected override void _handleAnimationComplete( Spine.TrackEntry t)
	{
		base._handleAnimationComplete( t);
		switch( t.animation.name)
		{
			case "bench_still_slideback":
				_onSlidebackComplete();
				break;
		}
	}
}
