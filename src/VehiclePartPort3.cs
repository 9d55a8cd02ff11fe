/*
 * Supplies port 3's three chassis-specific model trees and the placement table that
 * VehiclePartPortItem picks from in setType. The car model is one asset, while the bulldozer and
 * truck models also nest wheels and bolts at fixed local offsets. Each chassis key holds three
 * placements, indexed by body type in the order car, bulldozer, truck.
 */
using System.Collections.Generic;
using UnityEngine;

public class VehiclePartPort3 : VehiclePartPortItem
{
    public VehiclePartPort3() : base()
    {
        
    }
   
    protected override int _portNumber
    {
        get { return 3;}
    }

    protected override void _initModels()
    {
        // Kept in _carModel so setType can show it only for a car part.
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
        
        // The two bulldozer wheels sit at mirrored z offsets of 23 and -23, and each bolt below
        // sits 4 units further out in x (-12 against -16) with a -90 z rotation.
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
        
        // The tire and its bolt share y 18 and z 9, and the bolt is 4 units outward in x.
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
        // Row index comes from _bodyTypeInt: 0 for a car body, 1 for bulldozer, 2 for truck; a car
        // part on a truck body uses the third row, whose third argument is -80.
        _positionsDict.Add(CHASSIS_ITEM.CAR, new PartPositionData[]
        {
            new PartPositionData(70f, -35f, -76f, 0f, 180f, 0f),
            new PartPositionData(70f, -35f, -79f, 0f, 180f, 0f),
            new PartPositionData(70f, -35f, -80f, 0f, 180f, 0f)
        });
        
        // The rows differ only slightly per body, here 63, 62, 63 in the first argument and -90,
        // -94, -96 in the third.
        _positionsDict.Add(CHASSIS_ITEM.BULLDOZER, new PartPositionData[]
        {
            new PartPositionData(63f, 2f, -90f, -2f, 180f, 0f),
            new PartPositionData(62f, 1f, -94f, -2f, 180f, 0f),
            new PartPositionData(63f, 2f, -96f, -2f, 180f, 0f)
        });
        
        _positionsDict.Add(CHASSIS_ITEM.TRUCK, new PartPositionData[]
        {
            new PartPositionData(58f, -5f, -91f, -2f, 180f, 0f),
            new PartPositionData(58f, -5f, -94f, -2f, 180f, 0f),
            new PartPositionData(58f, -5f, -95f, -2f, 180f, 0f)
        });
    }
}
