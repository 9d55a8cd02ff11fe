/*
 * Supplies port 4 with the same three model trees as port 3 but a separate placement table, which
 * VehiclePartPortItem reads when setType picks a part and body type. Every chassis key maps to
 * three rows, chosen by body type in car, bulldozer, truck order. Compared with port 3, the first
 * arguments are negative and the fifth is 0 instead of 180.
 */
using System.Collections.Generic;

public class VehiclePartPort4 : VehiclePartPortItem
{
    public VehiclePartPort4() : base()
    {
        
    }
   
    protected override int _portNumber
    {
        get { return 4;}
    }

    protected override void _initModels()
    {
        _carModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_wheel_nested",
            scale = 1.5f
        }));
        
        _bulldozerModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_wheel_back",
            scale = 1.5f
        }));
        
        // Two wheels at z 23 and -23, each later matched by a bolt 4 units outward in x and
        // rotated -90 on z.
        _bulldozerModel.addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_wheel",
            x = -16f, y = 10f, z = 23f
        }));
        
        _bulldozerModel.addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_wheel",
            x = -16f, y = 23f, z = -23f
        }));
        
        _bulldozerModel.addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_bolt_black",
            x = -12f, y = 10f, z = 23f, rotZ = -90f
        }));
        
        _bulldozerModel.addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_bolt_black",
            x = -12f, y = 23f, z = -23f, rotZ = -90f
        }));
        
        _monsterTruckModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_suspension",
            scale = 1.5f
        }));
        
        // Tire and red bolt share y 18 and z 9, with the bolt 4 units further out in x.
        _monsterTruckModel.addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_tire",
            x = -15f, y = 18f, z = 9f,
            scale = 1f
        }));
        
        _monsterTruckModel.addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_bolt_red",
            x = -19f, y = 18f, z = 9f, rotZ = -90f,
            scale = 1f
        }));
    }

    protected override void _initPositions()
    {
        _positionsDict = new Dictionary<CHASSIS_ITEM, PartPositionData[]>();
        // Rows are selected by body type; for a car part the third argument steps from -76 on a
        // car body to -79 on a bulldozer and -80 on a truck.
        _positionsDict.Add(CHASSIS_ITEM.CAR, new PartPositionData[]
        {
            new PartPositionData(-69f, -35f, -76f, 0f, 0f, 0f),
            new PartPositionData(-69f, -36f, -79f, 0f, 0f, 0f),
            new PartPositionData(-70f, -35f, -80f, 0f, 0f, 0f)
        });
        
        // All three bulldozer rows share a fourth argument of -27, and the truck rows below share
        // -52.
        _positionsDict.Add(CHASSIS_ITEM.BULLDOZER, new PartPositionData[]
        {
            new PartPositionData(-63f, 5f, -78f, -27f, 0f, 0f),
            new PartPositionData(-63f, 4f, -81f, -27f, 0f, 0f),
            new PartPositionData(-63f, 5f, -82f, -27f, 0f, 0f)
        });
        
        _positionsDict.Add(CHASSIS_ITEM.TRUCK, new PartPositionData[]
        {
            new PartPositionData(-58f, -6f, -89f, -52f, 0f, 0f),
            new PartPositionData(-58f, -5f, -92f, -52f, 0f, 0f),
            new PartPositionData(-58f, -5f, -94f, -52f, 0f, 0f)
        });
    }
}
