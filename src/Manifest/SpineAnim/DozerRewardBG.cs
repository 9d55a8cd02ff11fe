/*
 * Two reward names, each with a _disappear form; since values equal identifiers, dozer_reward1
 * plus "_disappear" gives the value of dozer_reward1_disappear.
 */
namespace Manifest.SpineAnim
{
    public static class DozerRewardBG
    {
	    public const string NONE = "";
	    public const string dozer_reward1 = "dozer_reward1";
	    public const string dozer_reward2 = "dozer_reward2";
	    public const string dozer_reward1_disappear = "dozer_reward1_disappear";
	    public const string dozer_reward2_disappear = "dozer_reward2_disappear";
    }
}
