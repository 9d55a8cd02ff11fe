/// <summary>
/// Bolt for port 7 that swaps among three bolt models and shifts its height by part type. The
/// constructor builds the inherited black bolt plus orange and yellow ones, fills the body
/// placements, then sets the offsets that setType adds later. On car and bulldozer bodies,
/// _useColoredBolt shows orange or yellow instead of black; truck bodies always show black. Height
/// starts at the body's y: a car body with a bulldozer part gives -102 + 20 = -82; a bulldozer body
/// gives -100 - 6 = -106 for a truck part and -100 + 17 = -83 for a bulldozer part; a truck body
/// with a bulldozer part gives -102 + 15 = -87.
/// </summary>
public class VehiclePartBoltPort7 : VehiclePartBolt
{
    public VehiclePartBoltPort7()
    {
        _initModels();
        _initPositions();

        _dozerPieceOffsetTruck = 15;
        _dozerPieceOffsetCar = 20;
        _dozerPieceOffsetDozer = 17;
    }

    protected override int _portNumber { get { return 7; } }

    private Element _orangeBolt;
    private Element _yellowBolt;

    private float _dozerPieceOffsetTruck;
    private float _dozerPieceOffsetCar;
    private float _dozerPieceOffsetDozer;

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
        _carPosition = new PartPositionData( 0, -102, 125, 0, 0, 0 );

        _dozerPosition = new PartPositionData( 0, -100, 92, 0, 0, 0 );

        _truckPosition = new PartPositionData( 0, -102, 125, 0, 0, 0 );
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

                pos.to( _carPosition.x, pPartType == CHASSIS_ITEM.BULLDOZER ? _carPosition.y + _dozerPieceOffsetCar : _carPosition.y, _carPosition.z );

                connectedPos.to( _carPosition.x, pPartType == CHASSIS_ITEM.BULLDOZER ? _carPosition.y + _dozerPieceOffsetCar : _carPosition.y, _carPosition.z );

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

                float vYPos = _dozerPosition.y;

                switch( pPartType )
                {
                    case CHASSIS_ITEM.TRUCK:
                        vYPos -= 6;
                        break;

                    case CHASSIS_ITEM.BULLDOZER:
                        vYPos += _dozerPieceOffsetDozer;
                        break;
                }

                pos.to( _dozerPosition.x, vYPos, _dozerPosition.z );
                connectedPos.to( _dozerPosition.x, vYPos, _dozerPosition.z );

                rotationX = _dozerPosition.rotX;
                rotationY = _dozerPosition.rotY;
                rotationZ = _dozerPosition.rotZ;
                break;

            case CHASSIS_ITEM.TRUCK:

                _boltModel.visible = true;
                _orangeBolt.visible = false;
                _yellowBolt.visible = false;

                pos.to( _truckPosition.x, pPartType == CHASSIS_ITEM.BULLDOZER ? _truckPosition.y + _dozerPieceOffsetTruck : _truckPosition.y, _truckPosition.z );

                connectedPos.to( _truckPosition.x, pPartType == CHASSIS_ITEM.BULLDOZER ? _truckPosition.y + _dozerPieceOffsetTruck : _truckPosition.y, _truckPosition.z );

                rotationX = _truckPosition.rotX;
                rotationY = _truckPosition.rotY;
                rotationZ = _truckPosition.rotZ;
                break;
        }
    }
    #endregion
}
