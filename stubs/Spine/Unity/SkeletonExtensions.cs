// Stand-in for the Spine runtime (Spine.Unity): the Unity-side Skeleton extensions.
using UnityEngine;

namespace Spine.Unity
{
	public static class SkeletonExtensions
	{
		public static void SetColor(this Skeleton skeleton, Color color)
		{
			skeleton.r = color.r; skeleton.g = color.g; skeleton.b = color.b; skeleton.a = color.a;
		}

		/// <summary>Poses the skeleton with the animation at that time: the placeholder skeletons have no bones, so nothing moves.</summary>
		public static void PoseWithAnimation(this Skeleton skeleton, string animationName, float time, bool loop) { }
	}
}
