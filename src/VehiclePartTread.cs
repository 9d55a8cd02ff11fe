/// <summary>
/// Tread model for one side of the vehicle. The constructor maps a negative side to -1 and any
/// other to 1 in a static field shared by all instances, then builds the model, turning the part
/// 180 about y for side 1, and fills one placement per vehicle type. setType switches on the part
/// type, not the body type: car, bulldozer or truck show the tread and move pos and connectedPos to
/// that record, while any other type hides it without moving. Rotation is never set after
/// construction, so the 180 turn stays. The part type is recorded in every case.
/// </summary>
public class VehiclePartTread : VehiclePart3D
{
    #region ================ PUBLIC VARS ================

    protected override int _portNumber { get { return -1; } }

    #endregion

    #region ================ PRIVATE VARS ================

    private static int _side;

    private Element _treadModel;
    private PartPositionData _raceCarPos, _bulldozerPos, _monsterTruckPos;

    #endregion


    #region ================ PUBLIC METHODS ================

    public VehiclePartTread( int pSide )
    {
        if( pSide < 0 )
        {
            _side = -1;
        }
        else
        {
            _side = 1;
        }

        _initModels();
        _initPositions();
    }

    public override void dispose()
    {
        base.dispose();

        _treadModel = null;
    }

    #endregion

    #region ................... OVERRIDE METHODS .................

    protected override void _initModels()
    {
        if(_side == 0)
        {
            return;
        }

        if( _side > 0 )
        {
            rotationY = 180;
        }

        _treadModel = addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Bulldozer/dozer_treads",
            scale = 1.5f,
        } ) );
    }

    protected override void _initPositions()
    {
        if( _side == 0 )
        {
            return;
        }

        switch( _side )
        {
            case -1:
				
				// car
				_raceCarPos = new PartPositionData( -87, 28f, 6, 0, 0, 0 );
				
				// dozer
				_bulldozerPos = new PartPositionData( -86, 27f, 0, 0, 0, 0 );
				
				// truck
				_monsterTruckPos = new PartPositionData( -86, 27f, 5, 0, 0, 0 );
                break;

			case 1:
				
				// car
				_raceCarPos = new PartPositionData( 87, 27f, 7, 0, 0, 0 );
				
				// dozer
				_bulldozerPos = new PartPositionData( 83, 28f, 4, 0, 0, 0 );
				
				// truck
				_monsterTruckPos = new PartPositionData( 84, 26, 4, 0, 0, 0 );
				break;
        }
    }

    public override void setType( CHASSIS_ITEM pPartType, CHASSIS_ITEM pBodyType )
    {
        _treadModel.visible = true;

        switch( pPartType )
        {
            case CHASSIS_ITEM.CAR:

                pos.to( _raceCarPos.x, _raceCarPos.y, _raceCarPos.z );

                connectedPos.to( _raceCarPos.x, _raceCarPos.y, _raceCarPos.z );
                break;

            case CHASSIS_ITEM.BULLDOZER:

                pos.to( _bulldozerPos.x, _bulldozerPos.y, _bulldozerPos.z );

                connectedPos.to( _bulldozerPos.x, _bulldozerPos.y, _bulldozerPos.z );
                break;

            case CHASSIS_ITEM.TRUCK:

                pos.to( _monsterTruckPos.x, _monsterTruckPos.y, _monsterTruckPos.z );

                connectedPos.to( _monsterTruckPos.x, _monsterTruckPos.y, _monsterTruckPos.z );
                break;

            default:
                _treadModel.visible = false;
                break;
        } 

        _currentType = pPartType;
    }

    #endregion
}
