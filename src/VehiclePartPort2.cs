/*
 * Wheel assembly for port 2: the same car, bulldozer and truck models as port 1, with placements
 * on the negative-x side and all rotations zero where port 1 turns 180 about y.
 */
using System.Collections.Generic;

public class VehiclePartPort2 : VehiclePartPortItem
{
    #region ================ PUBLIC VARS ================

    protected override int _portNumber { get { return 2; } }

    #endregion

    #region ................... OVERRIDE METHODS .................

    protected override void _initModels()
    {
       _carModel = addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_wheel_nested",
            scale = 1.5f
        } ) );
        // The bulldozer model is a back-wheel piece carrying two wheels and two black bolts as
        // children; each bolt matches a wheel in y and z and sits 4 units from it along x.
        _bulldozerModel  = addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_wheel_back",
            scale = 1.5f
        } ) );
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
        // The truck model is a suspension carrying one tire and one red bolt at unit scale, again
        // 4 units apart along x.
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
        _monsterTruckModel.addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_bolt_red",
            x = -19, y = 18, z = 9, rotZ = -90,
            scale = 1.0f
        } ) );
	}

    protected override void _initPositions()
    {
        // Rebuilt from scratch on each call, so a repeat call replaces the table rather than
        // making Add throw on a duplicate key.
        _positionsDict = new Dictionary<CHASSIS_ITEM,PartPositionData[]>();

		_positionsDict.Add( CHASSIS_ITEM.CAR, new PartPositionData[]
		{
            new PartPositionData( -70, -36, 90, 0, 0, 0 ),
            new PartPositionData( -70, -35, 86, 0, 0, 0 ),
            new PartPositionData( -69, -34, 84, 0, 0, 0 )
		});
		// Here the middle bulldozer record sits at y 1 instead of 2, while z steps down from 105
		// to 101.
		_positionsDict.Add( CHASSIS_ITEM.BULLDOZER, new PartPositionData[] 
		{
            new PartPositionData( -63, 2f, 105, 0, 0, 0 ),
			new PartPositionData( -63, 1, 102, 0, 0, 0 ),
			new PartPositionData( -63, 2f, 101, 0, 0, 0 ),
		});
        _positionsDict.Add( CHASSIS_ITEM.TRUCK, new PartPositionData[]
		{
			new PartPositionData( -58f, -6, 105, 0, 0, 0 ),
			new PartPositionData( -58f, -6, 102, 0, 0, 0 ),
			new PartPositionData( -58f, -6, 101, 0, 0, 0 )
		});
	}
	#endregion
}
