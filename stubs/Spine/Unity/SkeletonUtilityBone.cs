// Stand-in for the Spine runtime (Spine.Unity): the component that ties a GameObject to a skeleton bone (required by SkeletonUtilityConstraint).
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonUtilityBone : MonoBehaviour { }
}
