/*
 * Holds string keys for entrance, highlight, idle and press names, each value equal to its
 * identifier.
 */
namespace Manifest.SpineAnim
{
    public static class MenuButton
    {
	    public const string NONE = "";
	    public const string deactivate = "deactivate";
	    public const string entrance_var1 = "entrance_var1";
	    public const string entrance_var2 = "entrance_var2";
	    /// <summary>
	    /// Each entrance variant has a form made by appending "_deactivate", e.g. entrance_var2
	    /// becomes entrance_var2_deactivate. The plain deactivate is a separate value.
	    /// </summary>
	    public const string entrance_var1_deactivate = "entrance_var1_deactivate";
	    public const string entrance_var2_deactivate = "entrance_var2_deactivate";
	    public const string highlight_idle = "highlight_idle";
	    public const string highlight_off = "highlight_off";
	    public const string highlight_on = "highlight_on";
	    public const string idle = "idle";
	    public const string idle_spin = "idle_spin";
	    public const string idle_wiggle = "idle_wiggle";
	    public const string press = "press";
    }
}
