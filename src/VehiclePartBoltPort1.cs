/// <summary>
/// Bolt for port 1; the constructor builds the inherited black bolt, then sets placements at x 67
/// to 75, z 84 to 90, rotation (-90, 0, 90), for the three body kinds.
/// </summary>
public class VehiclePartBoltPort1 : VehiclePartBolt
{
    public VehiclePartBoltPort1()
    {
        _initModels();
        _initPositions();
    }

    protected override int _portNumber { get { return 1; } }


    #region ................... OVERRIDE METHODS .................

    protected override void _initPositions()
    {
        _carPosition = new PartPositionData( 71, -35f, 90, -90, 0, 90 );

        _dozerPosition = new PartPositionData( 67, -35f, 86, -90, 0, 90 );

        _truckPosition = new PartPositionData( 75, -34f, 84, -90, 0, 90 );
    }
	#endregion
}
