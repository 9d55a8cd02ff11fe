/*
 * Holds eight values of the form b{x}p{y}r{z}, where each digit is 1 or 2, covering every
 * combination; x = 2, y = 1, z = 2 gives "b2p1r2", the value of b2p1r2.
 */
namespace Manifest.SpineAnim
{
    public static class FreeplayReward
    {
	    public const string NONE = "";
	    public const string b1p1r1 = "b1p1r1";
	    public const string b1p1r2 = "b1p1r2";
	    public const string b1p2r1 = "b1p2r1";
	    public const string b1p2r2 = "b1p2r2";
	    public const string b2p1r1 = "b2p1r1";
	    public const string b2p1r2 = "b2p1r2";
	    public const string b2p2r1 = "b2p2r1";
	    public const string b2p2r2 = "b2p2r2";
    }
}
