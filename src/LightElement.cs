using UnityEngine;

/// <summary>
/// Element that wraps a Unity Light on a GameObject this class creates and owns.
/// </summary>
public class LightElement : Element
{
	private GameObject _lightGO;
	private Light _light;
	
	public LightElement ( LightType pType, float x = 0, float y = 0, float z = 0, float rotX = 0, float rotY = 0, float rotZ = 0 ) : base( new ElementProp() {id = pType + "Element", x = x, y = y, z = z} )
	{
		// The id and the GameObject name come from the light type, for example "PointElement" for
		// a point light.
		_lightGO = new GameObject(pType + "Element");
		_light = _lightGO.AddComponent<Light>();
		_light.type = pType;
		_light.transform.position = new Vector3(x, y, z);
		_light.transform.Rotate(rotX, rotY, rotZ);
	}
	
	public Light light
	{
		get { return _light; }
	}
	
	public override void dispose ()
	{
		base.dispose();
		// This destroys the GameObject the element created, and the Light goes with it.
		Object.Destroy(_lightGO);
	}
}
