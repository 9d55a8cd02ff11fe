/*
 * Holds gate_in and gate_out, the same two values as MetalGateTransition, each equal to its
 * identifier.
 */
namespace Manifest.SpineAnim
{
    public static class HorizontalGateTransition
    {
	    public const string NONE = "";
	    public const string gate_in = "gate_in";
	    public const string gate_out = "gate_out";
    }
}
