/*
 * Holds the same seven values as LevelCharacter and the other plain character classes, each equal
 * to its identifier.
 */
namespace Manifest.SpineAnim
{
    public static class MeasuringTapeCharacter
    {
	    public const string NONE = "";
	    public const string cheer_1 = "cheer_1";
	    public const string idle = "idle";
	    public const string jump_down = "jump_down";
	    public const string jump_in = "jump_in";
	    public const string jump_out = "jump_out";
	    public const string jump_up = "jump_up";
	    public const string wave = "wave";
    }
}
