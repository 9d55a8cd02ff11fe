// Stand-in for the Spine runtime (Spine.Unity): a SkeletonRenderer whose AnimationState plays in game time every frame.
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonAnimation : SkeletonRenderer
	{
		[System.NonSerialized] public AnimationState state;
		public bool loop;
		public float timeScale = 1;
		[SerializeField] string _animationName;

		/// <summary>Track 0's animation; setting it plays it (with <see cref="loop"/>), an empty name clears the track.</summary>
		public string AnimationName
		{
			get
			{
				if (state == null) return _animationName;
				TrackEntry entry = state.GetCurrent(0);
				return entry == null ? null : entry.animation.name;
			}
			set
			{
				if (state != null && value == AnimationName) return;
				_animationName = value;
				if (state == null) return;
				if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
				else state.SetAnimation(0, value, loop);
			}
		}

		protected override void Initialize()
		{
			base.Initialize();
			state = skeleton == null ? null : new AnimationState(skeletonDataAsset.GetSkeletonData());
			if (state != null && !string.IsNullOrEmpty(_animationName)) state.SetAnimation(0, _animationName, loop);
		}

		public virtual void Update()
		{
			if (state != null) state.Update(Time.deltaTime * timeScale);
		}
	}
}
