/*
 * Side panel that shows either a race car side or a truck side model, chosen by part type. The
 * constructor reduces its side argument to -1 or 1, builds both models and fills one placement per
 * vehicle for that side. setType then shows the matching model and moves pos and connectedPos to
 * its record. Bulldozer parts and any other type hide both models.
 */
using UnityEngine;    

public class VehiclePartSidePort : VehiclePart3D
{
    #region ================ PUBLIC VARS ================

    protected override int _portNumber { get { return -1; } }

    #endregion

    #region ================ PRIVATE VARS ================

    /// <summary>
    /// Static, so it holds the side from the latest constructor; each instance reads it only during
    /// its own construction, while it still matches.
    /// </summary>
    private static int _side;

    private Element _raceCarModel, _monsterTruckModel;
    private PartPositionData _raceCarPos, _monsterTruckPos;

    #endregion


    #region ================ PUBLIC METHODS ================

    public VehiclePartSidePort( int pSide )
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

        _raceCarModel = null;
        _monsterTruckModel = null;
    }
    #endregion

    #region ................... OVERRIDE METHODS .................

    protected override void _initModels()
    {
        if( _side == 0 )
        {
            return;
        }

        // Side 1 turns the whole part 180 about y; the side-1 records also carry rotY 180, so
        // setType keeps that turn.
        if( _side > 0 )
        {
            rotationY = 180;
        }
        _raceCarModel = addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/RaceCar/car_side",
            scale = 1.5f,
        } ) );
        _monsterTruckModel = addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/Truck/truck_side",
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
                _raceCarPos = new PartPositionData( 81, 0, 0, 0, 0, 0 );

                // truck
                _monsterTruckPos = new PartPositionData( -72, -25, 3, 0, 0, 0 );
                break;
            
            case 1:
                // car
                _raceCarPos = new PartPositionData( -81, 0, 14, 0, 180, 0 );

                // truck
                _monsterTruckPos = new PartPositionData( 77, -25, 4, 0, 180, 0 );
                break;
        }
    }

    public override void setType( CHASSIS_ITEM pPartType, CHASSIS_ITEM pBodyType )
    {
        // Switches on the part type, not the body type, which this class ignores.
        switch( pPartType )
        {
            case CHASSIS_ITEM.CAR:
                
                _raceCarModel.visible = true;
                _monsterTruckModel.visible = false;

                pos.to( _raceCarPos.x, _raceCarPos.y, _raceCarPos.z );

                connectedPos.to( _raceCarPos.x, _raceCarPos.y, _raceCarPos.z );

                // Only y rotation comes from the record; x and z rotations stay as they were.
                rotationY = _raceCarPos.rotY;
                break;

            case CHASSIS_ITEM.TRUCK:

                _raceCarModel.visible = false;
                _monsterTruckModel.visible = true;

                pos.to( _monsterTruckPos.x, _monsterTruckPos.y, _monsterTruckPos.z );

                connectedPos.to( _monsterTruckPos.x, _monsterTruckPos.y, _monsterTruckPos.z );

                rotationY = _monsterTruckPos.rotY;
                break;

            // Hidden parts keep their last position and rotation.
            default:
                _raceCarModel.visible = false;
                _monsterTruckModel.visible = false;
                break;
        }

        // Recorded after the switch, so even a type that hides both models becomes currentType.
        _currentType = pPartType;
    }
    #endregion
}
