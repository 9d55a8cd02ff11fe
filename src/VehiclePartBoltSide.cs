/// <summary>
/// Side bolt with port number -1 whose placement set depends on a side argument: negative values
/// map to -1, all others, zero included, to 1. The side is kept in a static field, so all instances
/// share the value from the latest constructor. _initPositions runs inside that same constructor,
/// before another instance can change the field, so each instance's records match its own argument.
/// Side -1 sits at negative x turned (0, 180, 90); side 1 at positive x turned (-90, 0, 90).
/// </summary>
public class VehiclePartBoltSide : VehiclePartBolt
{
    #region ================ PUBLIC VARS ================

    protected override int _portNumber { get { return -1; } }

    #endregion

    #region ================ PRIVATE VARS ================

    private static int _side;

    #endregion


    #region ================ PUBLIC METHODS ================

    public VehiclePartBoltSide( int pSide )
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
    #endregion

    #region ................... OVERRIDE METHODS .................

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
                _carPosition = new PartPositionData( -68, -36, 7, 0, 180, 90 );

                // dozer
                _dozerPosition = new PartPositionData( -65, -36, 3, 0, 180, 90 );

                // truck
                _truckPosition = new PartPositionData( -65, -36, 3, 0, 180, 90 );
                break;

            case 1:

                // car
                _carPosition = new PartPositionData( 66, -36, 7, -90, 0, 90 );

                // dozer
                _dozerPosition = new PartPositionData( 64, -36, 4, -90, 0, 90 );

                // truck
                _truckPosition = new PartPositionData( 67, -36, 3, -90, 0, 90 );
                break;
        }
    }
	#endregion
}
