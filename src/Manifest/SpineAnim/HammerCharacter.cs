/*
 * Holds an upper-case PICKUP_VO, a set of VO_-prefixed strings, the seven values shared with the
 * other character classes, and extra gestures such as flex, go, me and point. Every value equals
 * its identifier apart from arm_swing.
 */
namespace Manifest.SpineAnim
{
    public static class HammerCharacter
    {
	    public const string NONE = "";
	    public const string PICKUP_VO = "PICKUP_VO";
	    /// <summary>
	    /// The VO numbering mixes padding: VO_001, VO_007 and VO_008 have three digits, while VO_19
	    /// through VO_308 are unpadded, so "VO_19" differs from the "VO_019" segment in
	    /// Sound.VO_019.
	    /// </summary>
	    public const string VO_001 = "VO_001";
	    public const string VO_007 = "VO_007";
	    public const string VO_008 = "VO_008";
	    public const string VO_19 = "VO_19";
	    public const string VO_20 = "VO_20";
	    public const string VO_51 = "VO_51";
	    public const string VO_64 = "VO_64";
	    public const string VO_65 = "VO_65";
	    public const string VO_66 = "VO_66";
	    public const string VO_67 = "VO_67";
	    public const string VO_106 = "VO_106";
	    public const string VO_107 = "VO_107";
	    public const string VO_108 = "VO_108";
	    public const string VO_156 = "VO_156";
	    public const string VO_157 = "VO_157";
	    public const string VO_161 = "VO_161";
	    public const string VO_308 = "VO_308";
	    public const string VO_199_a = "VO_199_a";
	    public const string VO_199_b = "VO_199_b";
	    /// <summary>
	    /// VO_20_a to VO_20_c are unpadded, whereas the Sound paths with the same letters end in
	    /// "VO_020_a" to "VO_020_c". VO_199_a, VO_199_b and VO_309_a to VO_309_d do equal the last
	    /// segments of Sound's paths.
	    /// </summary>
	    public const string VO_20_a = "VO_20_a";
	    public const string VO_20_b = "VO_20_b";
	    public const string VO_20_c = "VO_20_c";
	    public const string VO_309_a = "VO_309_a";
	    public const string VO_309_b = "VO_309_b";
	    public const string VO_309_c = "VO_309_c";
	    public const string VO_309_d = "VO_309_d";
	    /// <summary>
	    /// The value "arm swing" has a space where the identifier has an underscore.
	    /// </summary>
	    public const string arm_swing = "arm swing";
	    public const string cheer_1 = "cheer_1";
	    public const string flex = "flex";
	    public const string go = "go";
	    public const string idle = "idle";
	    public const string jump_down = "jump_down";
	    public const string jump_in = "jump_in";
	    public const string jump_out = "jump_out";
	    public const string jump_up = "jump_up";
	    public const string me = "me";
	    public const string point = "point";
	    public const string wave = "wave";
    }
}
