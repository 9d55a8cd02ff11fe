/// <summary>
/// Bolt for port 6; the constructor builds the inherited black bolt, then sets placements at x 0 to
/// 1, z -137 to -143, rotation (0, -90, 90), for the three body kinds.
/// </summary>
public class VehiclePartBoltPort6 : VehiclePartBolt
{
    public VehiclePartBoltPort6()
    {
        _initModels();
        _initPositions();
    }

    protected override int _portNumber { get { return 6; } }

    #region ................... OVERRIDE METHODS .................

    protected override void _initPositions()
    {
        _carPosition = new PartPositionData( 0, -35, -140, 0, -90, 90 );

        _dozerPosition = new PartPositionData( 0, -34, -143, 0, -90, 90 );

        _truckPosition = new PartPositionData( 1, -35, -137, 0, -90, 90 );
    }
	#endregion
}
