// Stand-in for the Spine runtime (Spine): an animation of a skeleton, its length and its keyed events.
using System.Collections.Generic;

namespace Spine
{
	public class Animation
	{
		internal readonly string name;
		internal readonly float duration;
		internal readonly List<Event> events = new List<Event>();

		public Animation(string name, float duration) { this.name = name; this.duration = duration; }

		public string Name => name;
	}
}
