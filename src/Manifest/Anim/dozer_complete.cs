/*
 * Holds string keys for the dozer set whose multi-word values use spaces, not the underscores that
 * Truck_complete uses.
 */
namespace Manifest.Anim
{
    public static class dozer_complete
    {
	    public const string NONE = "";
	    public const string Idle = "Idle";
	    public const string Enter = "Enter";
	    public const string Leave = "Leave";
	    /// <summary>
	    /// The identifier has underscores where the value has spaces, so Lift_Leave_Boulder gives
	    /// "Lift Leave Boulder"; a string joined with underscores would not equal it.
	    /// </summary>
	    public const string Lift_Leave_Boulder = "Lift Leave Boulder";
	    public const string Leave_Push = "Leave Push";
	    public const string Idle_Motion = "Idle Motion";
	    public const string Enter_Boulder = "Enter Boulder";
	    public const string Idle_Motion_Boulder = "Idle Motion Boulder";
	    public const string Enter_Dirt = "Enter Dirt";
	    public const string Idle_Dirt = "Idle Dirt";
    }
}
