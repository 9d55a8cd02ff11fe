/// <summary>
/// Bolt for port 2; the constructor builds the inherited black bolt, then sets placements at x -65
/// to -75, z 84 to 90, rotation (0, 180, 90), for the three body kinds.
/// </summary>
public class VehiclePartBoltPort2 : VehiclePartBolt
{
    public VehiclePartBoltPort2()
    {
        _initModels();
        _initPositions();
    }

    protected override int _portNumber { get { return 2; } }

    #region ................... OVERRIDE METHODS .................

    protected override void _initPositions()
    {
        _carPosition = new PartPositionData( -75f, -36, 90, 0, 180, 90 );

        _dozerPosition = new PartPositionData( -65f, -35, 86, 0, 180, 90 );

        _truckPosition = new PartPositionData( -72, -35, 84, 0, 180, 90 );
    }
	#endregion
}
