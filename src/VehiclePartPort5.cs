/// <summary>
/// Supplies port 5's models and placements for VehiclePartPortItem. The car and truck models each
/// load one asset at scale 1.5, while the bulldozer model is an element built from default props,
/// so setType still has an object to hide or show for that chassis. Its bulldozer placements are
/// three default(PartPositionData) entries, keeping that array at the same length as the others.
/// The three truck rows share a third argument of 158 and differ only in the second (-51 or -50).
/// </summary>
public class VehiclePartPort5 : VehiclePartPortItem
{
    public VehiclePartPort5() : base()
    {
        
    }
   
    protected override int _portNumber
    {
        get { return 5;}
    }

    protected override void _initModels()
    {
        _carModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_spoilerf",
            scale = 1.5f
        }));
        
        _bulldozerModel = addElement(new Element(new ElementProp()));
        _monsterTruckModel = addElement(new Element(new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_front",
            scale = 1.5f
        }));
    }

    protected override void _initPositions()
    {
        _positionsDict = new System.Collections.Generic.Dictionary<CHASSIS_ITEM, PartPositionData[]>();
        _positionsDict.Add(CHASSIS_ITEM.CAR, new PartPositionData[]
        {
            new PartPositionData(0f, 0f, -90f, 0f, 0f, 0f),
            new PartPositionData(0f, 0f, -95f, 0f, 0f, 0f),
            new PartPositionData(0f, 0f, -96f, 0f, 0f, 0f)
        });
        
        _positionsDict.Add(CHASSIS_ITEM.BULLDOZER, new PartPositionData[]
        {
            default(PartPositionData),
            default(PartPositionData),
            default(PartPositionData)
        });
        
        _positionsDict.Add(CHASSIS_ITEM.TRUCK, new PartPositionData[]
        {
            new PartPositionData(0f, -51f, 158f, 0f, 0f, 0f),
            new PartPositionData(0f, -50f, 158f, 0f, 0f, 0f),
            new PartPositionData(0f, -51f, 158f, 0f, 0f, 0f)
        });
    }
}
