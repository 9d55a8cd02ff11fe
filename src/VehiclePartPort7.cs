/*
 * Supplies port 7's three chassis models at scale 1.5 and the placement rows VehiclePartPortItem
 * applies in setType. Each chassis array holds three rows, picked by body type in car, bulldozer,
 * truck order.
 */
using System.Collections.Generic;

public class VehiclePartPort7 : VehiclePartPortItem
{
    public VehiclePartPort7() : base()
    {
        
    }
   
    protected override int _portNumber
    {
        get { return 7;}
    }

    protected override void _initModels()
    {
        _carModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_engine",
            scale = 1.5f
        }));
        
        _bulldozerModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_shovel",
            scale = 1.5f
        }));
        
        _monsterTruckModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_engine",
            scale = 1.5f
        }));
    }

    protected override void _initPositions()
    {
        _positionsDict = new Dictionary<CHASSIS_ITEM, PartPositionData[]>();
        // The middle row serves a bulldozer body: a car part there moves from third argument 0 to
        // -33, while a truck body uses 1.
        _positionsDict.Add(CHASSIS_ITEM.CAR, new PartPositionData[]
        {
            new PartPositionData(0f, 60f, 0f, 0f, 0f, 0f),
            new PartPositionData(0f, 61f, -33f, 0f, 0f, 0f),
            new PartPositionData(0f, 60f, 1f, 0f, 0f, 0f)
        });
        
        // For a bulldozer part the second row pulls in from 209 to 175, and the truck row lowers
        // the second argument to -38.
        _positionsDict.Add(CHASSIS_ITEM.BULLDOZER, new PartPositionData[]
        {
            new PartPositionData(-3f, -35f, 209f, 0f, 0f, 0f),
            new PartPositionData(-3f, -35f, 175f, 0f, 0f, 0f),
            new PartPositionData(-2f, -38f, 210f, 0f, 0f, 0f)
        });
        
        // A truck part on a bulldozer body shifts from second argument -88 to -98 and third from
        // 124 to 91.
        _positionsDict.Add(CHASSIS_ITEM.TRUCK, new PartPositionData[]
        {
            new PartPositionData(0f, -88f, 124f, 0f, 0f, 0f),
            new PartPositionData(0f, -98f, 91f, 0f, 0f, 0f),
            new PartPositionData(0f, -91f, 124f, 0f, 0f, 0f)
        });
    }
}
