// Stand-in for the Unity engine (UnityEngine): asset types (Sprite, AudioClip, TextAsset).
using System.Text;

namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		public Rect rect;
		public float pixelsPerUnit = 100;
		public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
	}

	public sealed class AudioClip : Object
	{
		public float length = 1;
	}

	public sealed class TextAsset : Object
	{
		public byte[] bytes;
		public string text => Encoding.UTF8.GetString(bytes);
	}
}
