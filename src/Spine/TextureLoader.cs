/*
 * Load takes an atlas page and path; Unload receives the texture as object.
 */
namespace Spine {
	public interface TextureLoader {
		void Load (AtlasPage page, string path);
		void Unload (object texture);
	}
}
