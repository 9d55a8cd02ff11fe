/*
 * Holds gate_in and gate_out, the same values as HorizontalGateTransition, so the two classes'
 * strings are interchangeable.
 */
namespace Manifest.SpineAnim
{
    public static class MetalGateTransition
    {
	    public const string NONE = "";
	    public const string gate_in = "gate_in";
	    public const string gate_out = "gate_out";
    }
}
