/*
 * Four blend modes with lowercase names, numbered 0 to 3.
 */
namespace Spine {
	public enum BlendMode {
		normal,
		additive,
		multiply,
		screen
	}
}
