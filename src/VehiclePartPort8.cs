/*
 * Supplies port 8's models and placements for VehiclePartPortItem. The car and bulldozer models
 * are single assets, while the truck model nests a tire and a bolt with their own offsets and
 * rotations. Each chassis key maps to three rows selected by body type in car, bulldozer, truck
 * order.
 */
using System.Collections.Generic;

public class VehiclePartPort8 : VehiclePartPortItem
{
    public VehiclePartPort8() : base()
    {
        
    }
   
    protected override int _portNumber
    {
        get { return 8;}
    }

    protected override void _initModels()
    {
        _carModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_spoilerb",
            scale = 1.5f
        }));
        
        _bulldozerModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_exhaust",
            scale = 1.5f
        }));
        
        _monsterTruckModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_tire_rack",
            scale = 1.5f
        }));
        
        // The tire is rotated 90 on y and 35 on z relative to its parent.
        _monsterTruckModel.addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_tire",
            y = -17.5f, z = -28f, rotY = 90f, rotZ = 35f
        }));
        
        // This bolt reuses a RaceCar asset inside the truck model.
        _monsterTruckModel.addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_bolt_black_nested",
            y = -22f, z = -34f, rotX = 56f
        }));
    }

    protected override void _initPositions()
    {
        _positionsDict = new Dictionary<CHASSIS_ITEM, PartPositionData[]>();
        // On a truck body, the car part is lifted from second argument 80 to 90.
        _positionsDict.Add(CHASSIS_ITEM.CAR, new PartPositionData[]
        {
            new PartPositionData(0f, 80f, 0f, 0f, 0f, 0f),
            new PartPositionData(0f, 80f, -4f, 0f, 0f, 0f),
            new PartPositionData(0f, 90f, -5f, 0f, 0f, 0f)
        });
        
        // Bulldozer and truck rows share most values; the truck ones add 1 in the first argument.
        _positionsDict.Add(CHASSIS_ITEM.BULLDOZER, new PartPositionData[]
        {
            new PartPositionData(0f, -103f, -95f, 0f, 0f, 0f),
            new PartPositionData(0f, -103f, -99f, 0f, 0f, 0f),
            new PartPositionData(0f, -96f, -100f, 0f, 0f, 0f)
        });
        
        _positionsDict.Add(CHASSIS_ITEM.TRUCK, new PartPositionData[]
        {
            new PartPositionData(1f, -102f, -100f, 0f, 0f, 0f),
            new PartPositionData(1f, -103f, -103f, 0f, 0f, 0f),
            new PartPositionData(1f, -92f, -104f, 0f, 0f, 0f)
        });
    }
}
