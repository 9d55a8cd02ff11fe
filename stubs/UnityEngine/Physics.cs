// Stand-in for the Unity engine (UnityEngine): colliders, Rigidbody, LayerMask and Physics.Raycast against BoxColliders.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		internal virtual Bounds LocalBox => default;
		public Bounds bounds => transform.WorldBounds(LocalBox);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Bounds LocalBox => new Bounds(center, size);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public struct LayerMask
	{
		static readonly string[] _names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>
		/// Only these built-in names are known, and any other name gives -1. Unity also resolves
		/// user-defined layers.
		/// </summary>
		public static int NameToLayer(string layerName) => Array.IndexOf(_names, layerName);
	}

	public static class Physics
	{
		// Nearest enabled box the ray enters in front of its origin, on a layer in the mask.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			foreach (GameObject g in GameObject._scene)
			{
				if ((layerMask & (1 << g.layer)) == 0 || !g.activeInHierarchy) continue;
				foreach (Component c in g._components)
				{
					// Only BoxCollider is tested, so other collider kinds are never hit, unlike
					// Unity.
					if (!(c is BoxCollider b) || !b.enabled) continue;
					Vector3 o = g.transform.InverseTransformPoint(origin), ld = g.transform.InverseTransformPoint(origin + d) - o;
					Vector3 lo = b.LocalBox.min, hi = b.LocalBox.max;
					float near = 0, far = maxDistance;
					bool miss = false;
					for (int a = 0; a < 3 && !miss; a++)
					{
						float oa = a == 0 ? o.x : a == 1 ? o.y : o.z, da = a == 0 ? ld.x : a == 1 ? ld.y : ld.z;
						float la = a == 0 ? lo.x : a == 1 ? lo.y : lo.z, ha = a == 0 ? hi.x : a == 1 ? hi.y : hi.z;
						if (Math.Abs(da) < 1e-9f) { miss = oa < la || oa > ha; continue; }
						float t1 = (la - oa) / da, t2 = (ha - oa) / da;
						near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
						miss = near > far;
					}
					if (miss || near <= 0 && b.LocalBox.Contains(o)) continue;
					if (hitInfo.collider == null || near < hitInfo.distance)
						hitInfo = new RaycastHit { collider = b, distance = near };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
