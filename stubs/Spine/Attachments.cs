// Stand-in for the Spine runtime (Spine): the attachment and atlas types named by the loader interfaces; the placeholder skeletons have none.
namespace Spine
{
	public class RegionAttachment { }
	public class MeshAttachment { }
	public class BoundingBoxAttachment { }
	public class PathAttachment { }
	public class AtlasPage { }
}
