/*
 * Names integer layer numbers. They are not single-bit flags, so a mask for one layer is 1 <<
 * value, e.g. 1 << 8 = 256 for DefaultFront.
 */
namespace Manifest.Layer
{
    public static class LayerMask
    {
	    public const int Default = 0;
	    public const int TransparentFX = 1;
	    public const int Ignore_Raycast = 2;
	    public const int Water = 4;
	    public const int UI = 5;
	    public const int DefaultFront = 8;
	    public const int Perspective = 9;
	    public const int ShadowPlane = 10;
    }
}
