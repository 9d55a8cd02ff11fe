/// <summary>
/// Bolt for port 4; the constructor builds the inherited black bolt, then sets placements at x -65
/// to -75, z -76 to -80, rotation (-180, 0, -90), for the three body kinds.
/// </summary>
public class VehiclePartBoltPort4 : VehiclePartBolt
{
    public VehiclePartBoltPort4()
    {
        _initModels();
        _initPositions();
    }

    protected override int _portNumber { get { return 4; } }

    #region ................... OVERRIDE METHODS .................

    protected override void _initPositions()
    {
        _carPosition = new PartPositionData( -75, -36, -76, -180, 0, -90 );

        _dozerPosition = new PartPositionData( -65, -36, -79, -180, 0, -90 );

        _truckPosition = new PartPositionData(-74, -35, -80, -180, 0, -90);
    }
	#endregion
}
