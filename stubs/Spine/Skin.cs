// Stand-in for the Spine runtime (Spine): a named skin of a skeleton.
namespace Spine
{
	public class Skin
	{
		internal readonly string name;
		public Skin(string name) { this.name = name; }
		public string Name => name;
	}
}
