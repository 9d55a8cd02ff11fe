/// <summary>
/// Bolt for port 8 with the same three-model swap as port 7 but fixed heights. The constructor
/// builds black, orange and yellow bolts, then fills the placements. setType shows orange on a car
/// body or yellow on a bulldozer body only when _useColoredBolt is set, otherwise black, and always
/// black on a truck body. Each case moves pos and connectedPos to that body's record and copies its
/// rotation, so the part type is only stored. The truck record is turned (0, 180, 0) rather than
/// (180, 0, 180) and sits higher, at y -83. Any other body type leaves models and placement
/// untouched.
/// </summary>
public class VehiclePartBoltPort8 : VehiclePartBolt
{
    public VehiclePartBoltPort8()
    {
        _initModels();
        _initPositions();
    }

    protected override int _portNumber { get { return 8; } }

    private Element _orangeBolt;
    private Element _yellowBolt;

    #region ................... OVERRIDE METHODS .................

    public override void dispose()
    {
        base.dispose();

        _orangeBolt = null;
        _yellowBolt = null;
    }

    protected override void _initModels()
    {
        base._initModels();

        _orangeBolt = addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_bolt_orange_nested",
            scale = 1.5f
        } ) );
        _yellowBolt = addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_bolt_yellow",
            scale = 1.5f
        } ) );
    }

    protected override void _initPositions()
    {
        _carPosition = new PartPositionData( 0, -94f, -76, 180, 0, 180 );

        _dozerPosition = new PartPositionData( 0, -93f, -79, 180, 0, 180 );

        _truckPosition = new PartPositionData( 0, -83f, -80, 0, 180, 0 );
    }

    public override void setType( CHASSIS_ITEM pPartType, CHASSIS_ITEM pBodyType )
    {
        _currentType = pPartType;

        switch( pBodyType )
        {
            case CHASSIS_ITEM.CAR:

                if( _useColoredBolt )
                {
                    _boltModel.visible = false;
                    _orangeBolt.visible = true;
                    _yellowBolt.visible = false;
                }
                else
                {
                    _boltModel.visible = true;
                    _orangeBolt.visible = false;
                    _yellowBolt.visible = false;
                }

                pos.to( _carPosition.x, _carPosition.y, _carPosition.z );

                connectedPos.to( _carPosition.x, _carPosition.y, _carPosition.z );

                rotationX = _carPosition.rotX;
                rotationY = _carPosition.rotY;
                rotationZ = _carPosition.rotZ;
                break;

            case CHASSIS_ITEM.BULLDOZER:
                if( _useColoredBolt )
                {
                    _boltModel.visible = false;
                    _orangeBolt.visible = false;
                    _yellowBolt.visible = true;
                }
                else
                {
                    _boltModel.visible = true;
                    _orangeBolt.visible = false;
                    _yellowBolt.visible = false;
                }

                pos.to( _dozerPosition.x, _dozerPosition.y, _dozerPosition.z );
                connectedPos.to( _dozerPosition.x, _dozerPosition.y, _dozerPosition.z );

                rotationX = _dozerPosition.rotX;
                rotationY = _dozerPosition.rotY;
                rotationZ = _dozerPosition.rotZ;
                break;

            case CHASSIS_ITEM.TRUCK:

                _boltModel.visible = true;
                _orangeBolt.visible = false;
                _yellowBolt.visible = false;

                pos.to( _truckPosition.x, _truckPosition.y, _truckPosition.z );

                connectedPos.to( _truckPosition.x, _truckPosition.y, _truckPosition.z );

                rotationX = _truckPosition.rotX;
                rotationY = _truckPosition.rotY;
                rotationZ = _truckPosition.rotZ;
                break;
        }
    }
    #endregion
}
