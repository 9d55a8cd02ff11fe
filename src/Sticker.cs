/*
 * A spine sticker built from sticker data. It starts hidden, takes its skin from its sticker type
 * and keeps the index of its tray slot. contains tests a point against a box around the sticker,
 * offset by the parent's position.
 */
using UnityEngine;
using Spine;

public class Sticker: SpineAnimatedElement
{
	StickerType _type;
	int _trayPosition;
	/// <summary>
	/// Set while the latest contains call hits; any miss clears it, and nothing in this class reads
	/// it.
	/// </summary>
	bool _flagContainsInput;

	public Sticker(StickerData pData, int pTrayPos) : base(new ElementProp{asset="Prefabs/UI/Sticker", x=pData.x, y=pData.y, z=pData.z, scale=0.5f})
	{
		_type = pData.type;
		// Kept so the tray can send the sticker back to this slot when it is not placed.
		_trayPosition = pTrayPos;
		_setSkinByType( _type );
		_flagContainsInput = false;
		// Starts hidden until the tray's showStickers makes it visible.
		visible = false;
		render();
	}

	public StickerType	type						{ get { return _type; } }
	public int			trayPosition				{ get { return _trayPosition; } }

	/// <summary>
	/// Returns true when the point lies inside a box that is width wide, centred on the sticker's x
	/// plus the parent's x, and runs from this.y minus height up to this.y, after the parent's y is
	/// added to the point. For example, with x 0, parent x 100 and width 80, it accepts x strictly
	/// between 60 and 140.
	/// </summary>
	public bool contains(float x, float y)
	{
		if (x > this.x + _rootTransform.parent.position.x -width*0.5f)
		{
			if (x < this.x + _rootTransform.parent.position.x + width*0.5f)
			{
				if (y + _rootTransform.parent.position.y > this.y - height*1)
				{
					if (y + _rootTransform.parent.position.y < this.y)
					{
						if (!_flagContainsInput)
						{

							_flagContainsInput = true;
						}
						return true;
					}
				}
			}
		}
		_flagContainsInput = false;
		return false;
	}

	void _setSkinByType(StickerType pStickerType)
	{
		// Each type maps to a skin name in the sticker skeleton. Types with no case here, None
		// among them, fall back to the pliers skin.
		switch(pStickerType)
		{
			case StickerType.Birdhouse:
				setSkin("birdhouse");
				break;
			case StickerType.BirdhouseColor:
				setSkin("birdhousecolor");
				break;
			case StickerType.Boat:
				setSkin("boat");
				break;
			case StickerType.Bolt:
				setSkin("bolt");
				break;
			case StickerType.Bulldozer:
				setSkin("bulldozer");
				break;
			case StickerType.Car:
				setSkin("car");
				break;
			case StickerType.DrillCharacter:
				setSkin("drill");
				break;
			case StickerType.GreenTool:
				setSkin("greentool");
				break;
			case StickerType.HardHat:
				setSkin("hardhat");
				break;
			case StickerType.Helmet:
				setSkin("helmet");
				break;
			case StickerType.HammerTrophy:
				setSkin("hammer_2");
				break;
			case StickerType.Horse:
				setSkin("horse");
				break;
			case StickerType.HorseColor:
				setSkin("horsecolor");
				break;
			case StickerType.LevelCharacter:
				setSkin("level");
				break;
			case StickerType.TapeMeasureCharacter:
				setSkin("measure");
				break;
			case StickerType.Nut:
				setSkin("nut");
				break;
			case StickerType.Plane:
				setSkin("plane");
				break;
			case StickerType.PlaneColor:
				setSkin("planecolor");
				break;
			case StickerType.PliersCharacter:
				setSkin("pliers");
				break;
			case StickerType.Rabbit:
				setSkin("rabbit");
				break;
			case StickerType.RabbitColor:
				setSkin("rabbitcolor");
				break;
			case StickerType.RedToolbox:
				setSkin("redtoolbox");
				break;
			case StickerType.RenderCar:
				setSkin("rendercar");
				break;
			case StickerType.RenderDozer:
				setSkin("renderdozer");
				break;
			case StickerType.Robot:
				setSkin("robot");
				break;
			case StickerType.RobotColor:
				setSkin("robotcolor");
				break;
			case StickerType.Rocketship:
				setSkin("rocketship");
				break;
			case StickerType.RocketshipColor:
				setSkin("rocketshipcolor");
				break;
			case StickerType.Saw:
				setSkin("saw");
				break;
			case StickerType.Screw:
				setSkin("screw");
				break;
			case StickerType.Skateboard:
				setSkin("skateboard");
				break;
			case StickerType.SkateboardColor:
				setSkin("skateboardcolor");
				break;
			case StickerType.SpinningWheel:
				setSkin("spinningwheel");
				break;
			case StickerType.Stool:
				setSkin("stool");
				break;
			case StickerType.Tire:
				setSkin("tire");
				break;
			case StickerType.Tire2:
				setSkin("tire_2");
				break;
			case StickerType.Toolbox:
				setSkin("toolbox");
				break;
			case StickerType.ToolboxColor:
				setSkin("toolboxcolor");
				break;
			case StickerType.Tractor:
				setSkin("tractor");
				break;
			case StickerType.TractorColor:
				setSkin("tractorcolor");
				break;
			case StickerType.Train:
				setSkin("train");
				break;
			case StickerType.TrainColor:
				setSkin("traincolor");
				break;
			case StickerType.Truck:
				setSkin("truck");
				break;
			case StickerType.Unicycle:
				setSkin("unicycle");
				break;
			case StickerType.Wheelbarrow:
				setSkin("wheelbarrow");
				break;
			case StickerType.WrenchCharacter:
				setSkin("wrench");
				break;
			default:
				setSkin("pliers");
				break;
		}
	}
}
