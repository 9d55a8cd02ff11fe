/// <summary>
/// Abstract bolt part whose subclasses fill one placement record per body kind (car, bulldozer,
/// truck) from their constructors, after _initModels adds a black bolt at 1.5 scale. setType stores
/// the part type, then picks the record by body type. It moves pos and connectedPos to that
/// record's x, y, z and copies all three rotations, so a later tweenToConnectedPos returns to the
/// same spot. A body type outside those three leaves placement and rotation unchanged.
/// _useColoredBolt is only stored here; subclasses with extra bolt models read it inside setType,
/// so setUseColoredBolt must come first to take effect.
/// </summary>
public abstract class VehiclePartBolt : VehiclePart3D
{
    protected PartPositionData _carPosition, _dozerPosition, _truckPosition;
    protected Element _boltModel;
    protected bool _useColoredBolt;

    #region ................... OVERRIDE METHODS .................

    public override void dispose()
    {
        base.dispose();

        _boltModel = null;
    }

	protected override void _initModels()
	{
        _boltModel = addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_bolt_black_nested",
            scale = 1.5f
        } ) );
	}

    public override void setType( CHASSIS_ITEM pPartType, CHASSIS_ITEM pBodyType )
    {
        _currentType = pPartType;

        switch( pBodyType )
        {
            case CHASSIS_ITEM.CAR:

                pos.to( _carPosition.x, _carPosition.y, _carPosition.z );

                connectedPos.to( _carPosition.x, _carPosition.y, _carPosition.z );

                rotationX = _carPosition.rotX;
                rotationY = _carPosition.rotY;
                rotationZ = _carPosition.rotZ;
                
                break;

            case CHASSIS_ITEM.BULLDOZER:

                pos.to( _dozerPosition.x, _dozerPosition.y, _dozerPosition.z );

                connectedPos.to( _dozerPosition.x, _dozerPosition.y, _dozerPosition.z );

                rotationX = _dozerPosition.rotX;
                rotationY = _dozerPosition.rotY;
                rotationZ = _dozerPosition.rotZ;
                
                break;

            case CHASSIS_ITEM.TRUCK:

                pos.to( _truckPosition.x, _truckPosition.y, _truckPosition.z );

                connectedPos.to( _truckPosition.x, _truckPosition.y, _truckPosition.z );

                rotationX = _truckPosition.rotX;
                rotationY = _truckPosition.rotY;
                rotationZ = _truckPosition.rotZ;

                break;
        }
    }
	#endregion

    public void setUseColoredBolt( bool pBool )
    {
        _useColoredBolt = pBool;
    }
}
