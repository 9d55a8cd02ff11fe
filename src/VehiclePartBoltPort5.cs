/// <summary>
/// Bolt for port 5; the constructor builds the inherited black bolt, then sets placements at x 0 to
/// 1, z 142 to 150, rotation (0, -90, -90), for the three body kinds.
/// </summary>
public class VehiclePartBoltPort5 : VehiclePartBolt
{
    public VehiclePartBoltPort5()
    {
        _initModels();
        _initPositions();
    }

    protected override int _portNumber { get { return 5; } }

    #region ................... OVERRIDE METHODS .................

    protected override void _initPositions()
    {
        _carPosition = new PartPositionData( 0, -36, 150, 0, -90, -90 );

        _dozerPosition = new PartPositionData( 0, -37, 142, 0, -90, -90 );

        _truckPosition = new PartPositionData( 1, -35, 144, 0, -90, -90 );
    }
	#endregion
}
