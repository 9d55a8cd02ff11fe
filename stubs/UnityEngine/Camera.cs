// Stand-in for the Unity engine (UnityEngine): Camera with orthographic and perspective screen/world maths.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5, fieldOfView = 60, nearClipPlane = 0.3f;
		public int cullingMask = -1;
		float _aspect = -1;
		public float aspect { get => _aspect > 0 ? _aspect : (float)Screen.width / Screen.height; set => _aspect = value; }

		// Half the view's height at distance z in front of the camera.
		float HalfHeight(float z) => orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = HalfHeight(v.z);
			Vector3 local = new Vector3((v.x * 2 - 1) * h * aspect, (v.y * 2 - 1) * h, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(l.z);
			return h == 0 ? new Vector3(0.5f, 0.5f, l.z) : new Vector3((l.x / (h * aspect) + 1) / 2, (l.y / h + 1) / 2, l.z);
		}
		/// <summary>
		/// Screen points map over the whole Screen here; Unity uses the camera's pixel rect, which
		/// can be smaller.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		// Whether a renderer's bounds fall inside any enabled camera that draws its layer.
		internal static bool Sees(Renderer r)
		{
			Bounds b = r.bounds;
			return GameObject._scene.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Camera>())
				.Any(c => c.enabled && (c.cullingMask & (1 << r.gameObject.layer)) != 0 && c.Overlaps(b));
		}
		bool Overlaps(Bounds b)
		{
			float x0 = 1, x1 = 0, y0 = 1, y1 = 0, z1 = float.MinValue;
			for (int i = 0; i < 8; i++)
			{
				Vector3 v = WorldToViewportPoint(new Vector3((i & 1) == 0 ? b.min.x : b.max.x, (i & 2) == 0 ? b.min.y : b.max.y, (i & 4) == 0 ? b.min.z : b.max.z));
				x0 = Mathf.Min(x0, v.x); x1 = Mathf.Max(x1, v.x); y0 = Mathf.Min(y0, v.y); y1 = Mathf.Max(y1, v.y); z1 = Mathf.Max(z1, v.z);
			}
			// No far plane is checked here; Unity also culls what lies beyond the camera's
			// farClipPlane.
			return x1 >= 0 && x0 <= 1 && y1 >= 0 && y0 <= 1 && z1 >= nearClipPlane;
		}
	}
}
