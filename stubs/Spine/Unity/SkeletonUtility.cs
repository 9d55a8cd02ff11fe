// Stand-in for the Spine runtime (Spine.Unity): SkeletonUtility, which keeps the skeleton's renderer and the constraints registered on it.
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonUtility : MonoBehaviour
	{
		public SkeletonRenderer skeletonRenderer;
		readonly List<SkeletonUtilityConstraint> constraints = new List<SkeletonUtilityConstraint>();

		public virtual void Awake()
		{
			if (skeletonRenderer == null) skeletonRenderer = GetComponent<SkeletonRenderer>();
		}

		public void RegisterConstraint(SkeletonUtilityConstraint constraint) => constraints.Add(constraint);
		public void UnregisterConstraint(SkeletonUtilityConstraint constraint) => constraints.Remove(constraint);
	}
}
