// Stand-in for the Spine runtime (Spine): the track state machine that plays animations and fires their callbacks.
using System;
using System.Collections.Generic;

namespace Spine
{
	public class AnimationState
	{
		public delegate void TrackEntryDelegate(TrackEntry trackEntry);
		public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Spine.Event e);

		public event TrackEntryDelegate Start, End, Complete;
		public event TrackEntryEventDelegate Event;

		readonly SkeletonData data;
		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public AnimationState(SkeletonData data) { this.data = data; }

		public TrackEntry GetCurrent(int trackIndex) => trackIndex < tracks.Count ? tracks[trackIndex] : null;

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = NewEntry(animationName, loop);
			SetCurrent(trackIndex, entry);
			return entry;
		}

		/// <summary>Queues after the track's last entry; a delay of 0 or less counts from that entry's end (a looping one's next loop end).</summary>
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry entry = NewEntry(animationName, loop), last = GetCurrent(trackIndex);
			if (last != null)
			{
				while (last.next != null) last = last.next;
				float d = last.animation.duration;
				if (delay <= 0) delay += last.loop && d > 0 ? d * (1 + (int)(last.trackTime / d)) : d;
			}
			entry.delay = Math.Max(delay, 0);
			if (last == null) SetCurrent(trackIndex, entry);
			else last.next = entry;
			return entry;
		}

		public void ClearTrack(int trackIndex)
		{
			TrackEntry current = GetCurrent(trackIndex);
			if (current == null) return;
			tracks[trackIndex] = null;
			End?.Invoke(current);
		}

		/// <summary>
		/// Keyed events and Complete fire here, inside Update; the Spine runtime raises them when
		/// Apply poses a skeleton, so this stub fires them with no Apply call at all.
		/// </summary>
		public void Update(float delta)
		{
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null) continue;
				float d = delta;
				if (entry.delay > 0)
				{
					entry.delay -= d;
					if (entry.delay > 0) continue;
					d = -entry.delay;
					entry.delay = 0;
				}
				Advance(i, entry, d);
			}
		}

		// Moves the entry's time on, firing its keyed events and a Complete at each end of its duration, then starts queued entries that are due.
		void Advance(int i, TrackEntry entry, float delta)
		{
			while (true)
			{
				float from = entry.trackTime, to = from + delta, duration = entry.animation.duration;
				bool first = !entry.applied;
				entry.applied = true;
				entry.trackTime = to;
				bool looping = entry.loop && duration > 0;
				for (int k = looping ? (int)(from / duration) : 0, last = looping ? (int)(to / duration) : 0; k <= last; k++)
				{
					foreach (Spine.Event e in entry.animation.events)
					{
						float t = k * duration + e.time;
						if ((t > from || first && t == from) && t <= to)
						{
							Event?.Invoke(entry, e);
							if (tracks[i] != entry) return;
						}
					}
					float end = (k + 1) * duration;
					if ((end > from || first && end == from) && end <= to)
					{
						Complete?.Invoke(entry);
						if (tracks[i] != entry) return;
					}
				}
				TrackEntry next = entry.next;
				if (next == null || entry.trackTime < next.delay) return;
				delta = entry.trackTime - next.delay;
				next.delay = 0;
				SetCurrent(i, next);
				if (tracks[i] != next) return;
				entry = next;
			}
		}

		TrackEntry NewEntry(string animationName, bool loop)
		{
			Animation animation = data.FindAnimation(animationName);
			if (animation == null) throw new ArgumentException("Animation not found: " + animationName + " (skeleton " + data.name + ")", nameof(animationName));
			return new TrackEntry { animation = animation, loop = loop, animationEnd = animation.duration };
		}

		void SetCurrent(int index, TrackEntry entry)
		{
			while (tracks.Count <= index) tracks.Add(null);
			TrackEntry old = tracks[index];
			tracks[index] = entry;
			if (old != null) End?.Invoke(old);
			if (tracks[index] == entry) Start?.Invoke(entry);
		}
	}
}
