/*
 * Three dirt_-prefixed values, for enter, hold and leave, each equal to its identifier.
 */
namespace Manifest.SpineAnim
{
    public static class DirtTransition
    {
	    public const string NONE = "";
	    public const string dirt_enter = "dirt_enter";
	    public const string dirt_hold = "dirt_hold";
	    public const string dirt_leave = "dirt_leave";
    }
}
