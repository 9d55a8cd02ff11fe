/*
 * Holds string keys whose values equal their identifiers. reward, reward_start and reward_end are
 * three separate values, and the two spark names differ only in "side" versus "top".
 */
namespace Manifest.SpineAnim
{
    public static class BlueprintsFX
    {
	    public const string NONE = "";
	    public const string ScreenBurst = "ScreenBurst";
	    public const string reward = "reward";
	    public const string reward_end = "reward_end";
	    public const string reward_start = "reward_start";
	    public const string spark_side_short = "spark_side_short";
	    public const string spark_top_short = "spark_top_short";
    }
}
