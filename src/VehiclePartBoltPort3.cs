/// <summary>
/// Bolt for port 3; the constructor builds the inherited black bolt, then sets placements at x 65
/// to 75, z -76 to -80, rotation (-90, 0, 90), for the three body kinds.
/// </summary>
public class VehiclePartBoltPort3 : VehiclePartBolt
{
    public VehiclePartBoltPort3()
    {
        _initModels();
        _initPositions();
    }

    protected override int _portNumber { get { return 3; } }

    #region ................... OVERRIDE METHODS .................

    protected override void _initPositions()
    {
        _carPosition = new PartPositionData( 75, -35, -76, -90, 0, 90 );

        _dozerPosition = new PartPositionData( 65, -36, -79, -90, 0, 90 );

        _truckPosition = new PartPositionData( 73, -35, -80, -90, 0, 90 );
    }
	#endregion
}
