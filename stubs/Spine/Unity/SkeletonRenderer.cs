// Stand-in for the Spine runtime (Spine.Unity): the component holding a skeleton built from its SkeletonDataAsset (nothing is drawn).
using UnityEngine;

namespace Spine.Unity
{
	/// <summary>
	/// Only a MeshRenderer is added here; Spine's SkeletonRenderer also requires a MeshFilter.
	/// </summary>
	[RequireComponent(typeof(MeshRenderer))]
	public class SkeletonRenderer : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;
		public string initialSkinName = "default";
		public bool calculateNormals, calculateTangents, immutableTriangles, logErrors, renderMeshes = true;
		public float zSpacing;
		[System.NonSerialized] public Skeleton skeleton;

		public Skeleton Skeleton => skeleton;

		public virtual void Awake() => Initialize();

		protected virtual void Initialize()
		{
			if (skeletonDataAsset == null || skeletonDataAsset.skeletonJSON == null)
			{
				Debug.LogError("Missing SkeletonData asset on " + name);
				return;
			}
			skeleton = new Skeleton(skeletonDataAsset.GetSkeletonData());
			if (!string.IsNullOrEmpty(initialSkinName) && initialSkinName != "default") skeleton.SetSkin(initialSkinName);
		}
	}
}
