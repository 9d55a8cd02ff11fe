// Stand-in for the Unity engine (UnityEngine): asset types (Sprite, Texture2D, AudioClip, TextAsset, ScriptableObject).
using System.Text;

namespace UnityEngine
{
	public class ScriptableObject : Object { }

	public class Texture2D : Object
	{
		public int width, height;
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture;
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
