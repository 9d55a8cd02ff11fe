// Stand-in for the Spine runtime (Spine): reads the skeleton placeholder JSON ({"skins":[..],"animations":{"Name":{"duration":s,"events":[{"name","time"}]}}}).
using System.Text.Json;

namespace Spine
{
	public static class SkeletonJson
	{
		public static SkeletonData ReadSkeletonData(string json, string name)
		{
			SkeletonData data = new SkeletonData { name = name };
			if (string.IsNullOrWhiteSpace(json)) return data;
			using JsonDocument doc = JsonDocument.Parse(json);
			JsonElement root = doc.RootElement;
			if (root.TryGetProperty("skins", out JsonElement skins))
				foreach (JsonElement s in skins.EnumerateArray()) data.skins[s.GetString()] = new Skin(s.GetString());
			if (!root.TryGetProperty("animations", out JsonElement animations)) return data;
			foreach (JsonProperty a in animations.EnumerateObject())
			{
				// A missing duration gives 1 second here; the Spine runtime takes an animation's
				// duration from the last key of its timelines.
				Animation animation = new Animation(a.Name, a.Value.TryGetProperty("duration", out JsonElement d) ? d.GetSingle() : 1f);
				if (a.Value.TryGetProperty("events", out JsonElement events))
					foreach (JsonElement e in events.EnumerateArray())
						animation.events.Add(new Event(e.TryGetProperty("time", out JsonElement t) ? t.GetSingle() : 0f, new EventData(e.GetProperty("name").GetString())));
				animation.events.Sort((x, y) => x.time.CompareTo(y.time));
				data.animations[a.Name] = animation;
			}
			return data;
		}
	}
}
