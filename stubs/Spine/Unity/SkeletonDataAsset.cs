// Stand-in for the Spine runtime (Spine.Unity): the asset pointing at a skeleton's data (here the placeholder JSON TextAsset).
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonDataAsset
	{
		public TextAsset skeletonJSON;
		SkeletonData data;

		public SkeletonData GetSkeletonData() => data ??= SkeletonJson.ReadSkeletonData(skeletonJSON.text, skeletonJSON.name);
	}
}
