/*
 * Holds shake and end_shake, each value equal to its identifier.
 */
namespace Manifest.SpineAnim
{
    public static class Loader
    {
	    public const string NONE = "";
	    public const string end_shake = "end_shake";
	    public const string shake = "shake";
    }
}
