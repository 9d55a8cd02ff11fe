/*
 * Two position modes, Fixed (0) and Percent (1), in declared order.
 */
namespace Spine {
	public enum PositionMode {
		Fixed,
		Percent
	}
}
