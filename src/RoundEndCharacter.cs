/*
 * Spine character shown at the end of a round for one toy item. It records its starting scale and
 * a default facing of -1 for the two wrenches and 1 for other items, and setFacing combines these
 * into a signed X scale. getAssetFromToolType maps an item to its prefab path and getAnimJumpOut
 * names the exit animation; both give null for items not listed.
 */
using UnityEngine;

public class RoundEndCharacter : SpineAnimatedElement
{
	private TOY_ITEM _toolType;
	private float _initialScale;
	private float _initialDir;

	public RoundEndCharacter( TOY_ITEM pTool, ElementProp prop ) : base( prop )
	{
		_toolType = pTool;
		// Captured once from the prop; setFacing always scales from this value, so repeated calls
		// don't compound.
		_initialScale = scale;
		_initialDir = _getDefaultJumpDir( _toolType );
	}
	
	// PUBLIC
	
	public void setFacing( float dir )
	{
		// Example: initial scale 0.5, socket wrench (-1), dir 2 gives 0.5 * -1 * 1 = -0.5; dir 0
		// or below gives 0.5, since zero counts as the negative side.
		scaleX = _initialScale * _initialDir * ( dir > 0 ? 1 : -1 );
	}
	
	// PRIVATE
	
	private float _getDefaultJumpDir ( TOY_ITEM pTool )
	{
		switch( pTool )
		{
			case TOY_ITEM.WRENCH_CRESCENT:
			{
				return -1;
			}
			
			case TOY_ITEM.WRENCH_SOCKET:
			{
				return -1;
			}
			
			default:
			{
				return 1;
			}
		}
	}

	public string getAnimJumpOut()
	{
		// All listed items give the same name; any other value returns null.
		switch( _toolType )
		{
			case TOY_ITEM.DRILL:
			{
				return "jump_out"; 
			}
			
			case TOY_ITEM.HAMMER:
			{
				return "jump_out"; 
			}
			
			case TOY_ITEM.LEVEL:
			{
				return "jump_out"; 
			}
			
			case TOY_ITEM.MEASURING_TAPE:
			{
				return "jump_out"; 
			}
			
			case TOY_ITEM.PLIERS:
			{
				return "jump_out"; 
			}
			
			case TOY_ITEM.SCREWDRIVER_FLAT:
			{
				return "jump_out"; 
			}
			
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
			{
				return "jump_out"; 
			}
			
			case TOY_ITEM.WRENCH_CRESCENT:
			{
				return "jump_out"; 
			}
			
			case TOY_ITEM.WRENCH_SOCKET:
			{
				return "jump_out"; 
			}
		}
		
		return null;
	}
	
	public static string getAssetFromToolType( TOY_ITEM pTool )
	{
		switch( pTool )
		{
			case TOY_ITEM.DRILL:
			{
				return "Prefabs/Characters/DrillCharacter"; 
			}
			
			case TOY_ITEM.HAMMER:
			{
				return "Prefabs/Characters/HammerCharacter"; 
			}
			
			case TOY_ITEM.LEVEL:
			{
				return "Prefabs/Characters/LevelCharacter"; 
			}
			
			case TOY_ITEM.MEASURING_TAPE:
			{
				return "Prefabs/Characters/MeasuringTapeCharacter"; 
			}
			
			case TOY_ITEM.PLIERS:
			{
				return "Prefabs/Characters/PliersCharacter"; 
			}
			
			case TOY_ITEM.SCREWDRIVER_FLAT:
			{
				return "Prefabs/Characters/FlatheadCharacter"; 
			}
			
			case TOY_ITEM.SCREWDRIVER_PHILLIPS:
			{
				return "Prefabs/Characters/PhillipsheadCharacter"; 
			}
			
			case TOY_ITEM.WRENCH_CRESCENT:
			{
				return "Prefabs/Characters/CrescentWrenchCharacter"; 
			}
			
			case TOY_ITEM.WRENCH_SOCKET:
			{
				return "Prefabs/Characters/SocketWrenchCharacter"; 
			}
		}
		
		// Any item not listed, such as NONE, gives null.
		return null;
	}

}
