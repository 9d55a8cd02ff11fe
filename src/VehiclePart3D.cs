/// <summary>
/// Abstract base for vehicle parts drawn as 3D elements. Its constructor runs before any subclass
/// constructor: it builds the element from empty props, hides and renders it, and sets connectedPos
/// to the origin, so every part starts hidden. Subclasses add their models and placement data, and
/// in the placed subclasses setType moves the part and stores the same point in connectedPos.
/// tweenToConnectedPos then animates x, y and z back to that point over a duration of 0.15 with the
/// given tweener. dispose clears connectedPos, so neither call should follow it.
/// </summary>
public abstract class VehiclePart3D : Element
{
    #region ================ PUBLIC VARS ================

    public WMPoint connectedPos;

    public CHASSIS_ITEM currentType { get { return _currentType; } }
    public int portNumber { get { return _portNumber; } }

    protected CHASSIS_ITEM _currentType;
    protected abstract int _portNumber { get; }

    protected struct PartPositionData
    {
        public float x, y, z, rotX, rotY, rotZ;

        public PartPositionData( float pX=0, float pY=0, float pZ=0, float pRotX=0, float pRotY=0, float pRotZ=0 )
        {
            x = pX;
            y = pY;
            z = pZ;
            rotX = pRotX;
            rotY = pRotY;
            rotZ = pRotZ;
        }
    }

    #endregion

    #region .................... ABSTRACT METHODS .................

    protected abstract void _initModels();

    protected abstract void _initPositions();

    public abstract void setType( CHASSIS_ITEM pPartType, CHASSIS_ITEM pBodyType );

    #endregion


    #region ================ PUBLIC METHODS ================
    protected VehiclePart3D() : base( new ElementProp() )
    {
        visible = false;
        render();

        connectedPos = new WMPoint( 0, 0, 0 );
    }

    public override void dispose()
    {
        base.dispose();

        connectedPos = null;
    }

    public void setVisible( bool pVisible )
    {
        visible = pVisible;
    }

    public void tweenToConnectedPos( WMTweener pTween )
    {
        pTween.tween( this, 0.15f, new WMDictionary<string, float>()
        {
            { "x", connectedPos.x },
            { "y", connectedPos.y },
            { "z", connectedPos.z }
        });
    }

    #endregion
}
