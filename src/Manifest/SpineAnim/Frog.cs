/*
 * Holds hopon plus idle_position values numbered 1 to 4, so "idle_position" followed by n matches
 * a constant for n from 1 to 4 and for no other n.
 */
namespace Manifest.SpineAnim
{
    public static class Frog
    {
	    public const string NONE = "";
	    public const string hopon = "hopon";
	    public const string idle_position1 = "idle_position1";
	    public const string idle_position2 = "idle_position2";
	    public const string idle_position3 = "idle_position3";
	    public const string idle_position4 = "idle_position4";
    }
}
