using UnityEngine;

/// <summary>
/// A camera of the scene found by its object's name. pos starts at the camera's position and is
/// pushed to its transform on each update.
/// </summary>
public class WMCamera
{
	private Camera _camera;
	private Transform _transform;
	private WMPoint _pos;

	public WMCamera(string pSceneCameraName)
	{
		GameObject vCameraObject = GameObject.Find(pSceneCameraName);
		_camera = vCameraObject.GetComponent<Camera>();
		_transform = vCameraObject.transform;
		_pos = new WMPoint().toVector3(_transform.position);
	}

	public void dispose()
	{
		_camera = null;
		_transform = null;
		_pos = null;
	}

	public Camera camera
	{
		get { return _camera; }
	}

	public WMPoint pos
	{
		get { return _pos; }
	}

	public void update(float dt)
	{
		_transform.position = _pos.vector3;
	}
}
