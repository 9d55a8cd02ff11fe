/*
 * Holds one int constant, Default, equal to 0.
 */
namespace Manifest.Layer
{
    public static class SortingLayer
    {
	    public const int Default = 0;
    }
}
