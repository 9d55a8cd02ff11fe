/// <summary>
/// Part with port number -1 that only holds the smart cube model, offset y -64 and z 6 at 1.45
/// scale. It has no placement table, and setType neither moves it nor records the type, so
/// currentType keeps its default value.
/// </summary>
public class VehiclePartSmartBlock : VehiclePart3D
{
    #region ================ PUBLIC VARS ================

    protected override int _portNumber { get { return -1; } }

    #endregion

    #region ================ PUBLIC METHODS ================

    public VehiclePartSmartBlock()
    {
        _initModels();
    }
    #endregion

    #region ................... OVERRIDE METHODS .................

    protected override void _initModels()
    {
        addElement( new Element( new ElementProp()
        {
            asset = "Prefabs/Models/smartcube_v2",
            y = -64, z = 6, scale = 1.45f
        } ) );
    }
	
	protected override void _initPositions()
	{
	}

    public override void setType(CHASSIS_ITEM pPartType, CHASSIS_ITEM pBodyType)
    {
    }
    #endregion
}
