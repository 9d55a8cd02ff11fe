/*
 * Supplies port 9's chassis models at scale 1.5, each with a single placement row.
 * VehiclePartPortItem.setType always reads row 0 for port 9, regardless of body type.
 */
using System.Collections.Generic;

public class VehiclePartPort9 : VehiclePartPortItem
{
    public VehiclePartPort9() : base()
    {
        
    }
   
    protected override int _portNumber
    {
        get { return 9;}
    }

    protected override void _initModels()
    {
        _carModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_body",
            scale = 1.5f
        }));
        
        _bulldozerModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_body",
            scale = 1.5f
        }));
        
        _monsterTruckModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_body_v2",
            scale = 1.5f
        }));
    }

    protected override void _initPositions()
    {
        _positionsDict = new Dictionary<CHASSIS_ITEM, PartPositionData[]>();
        // One row is enough because setType reads index _CAR_ARR_INDEX for port 9.
        _positionsDict.Add(CHASSIS_ITEM.CAR, new PartPositionData[]
        {
            new PartPositionData(0f, 0f, 0f, 0f, 0f, 0f)
        });
        
        // A bulldozer part on port 9 is placed with second argument -73, and a truck part below
        // with -64.
        _positionsDict.Add(CHASSIS_ITEM.BULLDOZER, new PartPositionData[]
        {
            new PartPositionData(0f, -73f, 0f, 0f, 0f, 0f)
        });
        
        _positionsDict.Add(CHASSIS_ITEM.TRUCK, new PartPositionData[]
        {
            new PartPositionData(0f, -64f, 0f, 0f, 0f, 0f)
        });
    }
}
