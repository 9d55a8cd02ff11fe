/*
 * Supplies port 6's car, bulldozer and truck models and their placements for VehiclePartPortItem
 * to choose between in setType. Each chassis has three rows selected by body type in car,
 * bulldozer, truck order.
 */
using System.Collections.Generic;

public class VehiclePartPort6 : VehiclePartPortItem
{
    public VehiclePartPort6() : base()
    {
        
    }
   
    protected override int _portNumber
    {
        get { return 6;}
    }

    protected override void _initModels()
    {
        _carModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_muffler",
            scale = 1.5f
        }));
        
        _bulldozerModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_bumper",
            scale = 1.5f
        }));
        // The truck model loads the same asset as the car model, so both chassis show identical
        // geometry here.
        _monsterTruckModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_muffler",
            scale = 1.5f
        }));
    }

    protected override void _initPositions()
    {
        _positionsDict = new Dictionary<CHASSIS_ITEM, PartPositionData[]>();
        _positionsDict.Add(CHASSIS_ITEM.CAR, new PartPositionData[]
        {
            new PartPositionData(0f, 0f, 90f, 0f, 0f, 0f),
            new PartPositionData(0f, 0f, 79f, 0f, 0f, 0f),
            new PartPositionData(0f, 0f, 87f, 0f, 0f, 0f)
        });
        
        // The bulldozer rows place the part well behind the others: third argument -154 or -152
        // against 79 to 90 for car and truck.
        _positionsDict.Add(CHASSIS_ITEM.BULLDOZER, new PartPositionData[]
        {
            new PartPositionData(0f, -34f, -154f, 0f, 0f, 0f),
            new PartPositionData(0f, -33f, -152f, 0f, 0f, 0f),
            new PartPositionData(0f, -34f, -154f, 0f, 0f, 0f)
        });
        
        // Identical to the car rows, matching the shared asset above.
        _positionsDict.Add(CHASSIS_ITEM.TRUCK, new PartPositionData[]
        {
            new PartPositionData(0f, 0f, 90f, 0f, 0f, 0f),
            new PartPositionData(0f, 0f, 79f, 0f, 0f, 0f),
            new PartPositionData(0f, 0f, 87f, 0f, 0f, 0f)
        });
    }
}
