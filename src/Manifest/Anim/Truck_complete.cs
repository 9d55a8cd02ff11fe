/*
 * Holds string keys for the truck set, each value equal to its identifier with underscores kept,
 * so Truck_complete.Idle_Wheelie gives "Idle_Wheelie". Const values are copied into each
 * referencing assembly at compile time, so changing one means rebuilding all of them.
 */
namespace Manifest.Anim
{
    public static class Truck_complete
    {
	    public const string NONE = "";
	    public const string Enter_None = "Enter_None";
	    public const string Idle_None = "Idle_None";
	    public const string Enter_Wheelie = "Enter_Wheelie";
	    public const string Idle_Wheelie = "Idle_Wheelie";
	    public const string Leave_None = "Leave_None";
	    public const string Leave_Wheelie = "Leave_Wheelie";
	    public const string Enter_Sky_Wheelie = "Enter_Sky_Wheelie";
	    public const string Idle_Sky_Wheelie = "Idle_Sky_Wheelie";
	    public const string Leave_Sky_Wheelie = "Leave_Sky_Wheelie";
	    public const string Enter_Super = "Enter_Super";
	    public const string Idle_Super = "Idle_Super";
	    public const string Leave_Super = "Leave_Super";
	    /// <summary>
	    /// Wait has no Enter or Leave partner, and Base has Idle and Leave but no Enter.
	    /// </summary>
	    public const string Wait = "Wait";
	    public const string Idle_Base = "Idle_Base";
	    public const string Leave_Base = "Leave_Base";
    }
}
