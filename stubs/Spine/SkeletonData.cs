// Stand-in for the Spine runtime (Spine): a skeleton's shared data, its skins and animations.
using System.Collections.Generic;

namespace Spine
{
	public class SkeletonData
	{
		internal string name;
		internal readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin> { { "default", new Skin("default") } };
		internal readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();

		public Skin FindSkin(string skinName) => skins.TryGetValue(skinName, out Skin s) ? s : null;
		public Animation FindAnimation(string animationName) => animations.TryGetValue(animationName, out Animation a) ? a : null;
	}
}
