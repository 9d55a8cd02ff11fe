// Stand-in for the Spine runtime (Spine): one animation playing (or queued) on a track of an AnimationState.
namespace Spine
{
	public class TrackEntry
	{
		internal Animation animation;
		internal float trackTime, animationEnd, delay;
		internal bool loop, applied;
		internal TrackEntry next;

		public Animation Animation => animation;
		public float TrackTime { get => trackTime; set => trackTime = value; }
		/// <summary>The animation's duration.</summary>
		public float AnimationEnd => animationEnd;
		public bool Loop => loop;
	}
}
