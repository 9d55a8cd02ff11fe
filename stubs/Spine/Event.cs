// Stand-in for the Spine runtime (Spine): a keyed event of an animation and the data it was keyed from.
namespace Spine
{
	public class EventData
	{
		internal readonly string name;
		public EventData(string name) { this.name = name; }
	}

	public class Event
	{
		internal readonly EventData data;
		internal readonly float time;

		public Event(float time, EventData data) { this.time = time; this.data = data; }

		public override string ToString() => data.name;
	}
}
