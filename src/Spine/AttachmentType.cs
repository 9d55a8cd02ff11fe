/*
 * Five attachment kinds, numbered 0 to 4 in declaration order.
 */
namespace Spine {
	public enum AttachmentType {
		Region,
		Boundingbox,
		Mesh,
		Linkedmesh,
		Path
	}
}
