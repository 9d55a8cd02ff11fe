/*
 * Wheel assembly for port 1, with one model per vehicle kind. _initModels fills the inherited car,
 * bulldozer and truck model fields, and _initPositions rebuilds the table that maps each body kind
 * to three placement records. Both override abstract hooks; which model and record get used is
 * left to the inherited code.
 */
using System.Collections.Generic;

public class VehiclePartPort1 : VehiclePartPortItem
{
    #region ================ PUBLIC VARS ================

    protected override int _portNumber { get { return 1; } }

    #endregion

    #region ................... OVERRIDE METHODS .................

    protected override void _initModels()
    {
       // The car wheel is a single nested prefab, scaled 1.5 like the other top-level models.
       _carModel = addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_wheel_nested",
            scale = 1.5f
        } ) );
        _bulldozerModel  = addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_wheel_back",
            scale = 1.5f
        } ) );
        // The wheels and bolts below are added to _bulldozerModel rather than to the part, with x,
        // y, z given as offsets in their props.
        _bulldozerModel.addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_wheel",
            x = -16, y = 10, z = 23,
        } ) );
        _bulldozerModel.addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_wheel",
            x = -16, y = 23, z = -23,
        } ) );
        // Each black bolt has the same y and z as one wheel and sits 4 units from it along x (-12
        // against -16), turned -90 about z.
        _bulldozerModel.addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_bolt_black",
            x = -12, y = 10, z = 23, rotZ = -90
        } ) );
        _bulldozerModel.addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_bolt_black",
            x = -12, y = 23, z = -23, rotZ = -90
        } ) );
        _monsterTruckModel = addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_suspension",
            scale = 1.5f
        } ) );
        _monsterTruckModel.addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_tire",
            x = -15, y = 18, z = 9,
            scale = 1.0f
        } ) );
        // The red bolt has the tire's y and z and sits 4 units from it along x (-19 against -15).
        _monsterTruckModel.addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_bolt_red",
            x = -19, y = 18, z = 9, rotZ = -90,
            scale = 1.0f
        } ) );
    }

    protected override void _initPositions()
    {
        // init vars
        _positionsDict = new Dictionary<CHASSIS_ITEM, PartPositionData[]>();

        // A new dictionary is made on each call, so calling this again replaces the table instead
        // of making Add throw on a duplicate key.
        _positionsDict.Add( CHASSIS_ITEM.CAR, new PartPositionData[]
        {
            new PartPositionData( 67, -35f, 90, 0, 180, 0 ),
            new PartPositionData( 70, -35f, 86, 0, 180, 0 ),
            new PartPositionData( 70, -34f, 84, 0, 180, 0 )
        } ); 
        // The bulldozer records tilt -28 about x and the truck records -50, while the car records
        // only carry the 180 turn about y.
        _positionsDict.Add( CHASSIS_ITEM.BULLDOZER, new PartPositionData[]
        {
            new PartPositionData( 61, 5f, 92, -28, 180, 0 ),
            new PartPositionData( 61, 5f, 89, -28, 180, 0 ),
            new PartPositionData( 61, 5f, 87, -28, 180, 0 ),
        } );
        _positionsDict.Add( CHASSIS_ITEM.TRUCK, new PartPositionData[]
        {
            new PartPositionData( 57, -4f, 102, -50, 180, 0 ),
            new PartPositionData( 57, -4f, 98, -50, 180, 0 ),
            new PartPositionData( 59, -4f, 97, -50, 180, 0 )
        } );
    }
	#endregion
}
