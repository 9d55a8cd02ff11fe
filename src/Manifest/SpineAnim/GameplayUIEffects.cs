/*
 * Holds two values equal to their identifiers; checkmark matches ConnectAnimations.checkmark.
 */
namespace Manifest.SpineAnim
{
    public static class GameplayUIEffects
    {
	    public const string NONE = "";
	    public const string checkmark = "checkmark";
	    public const string idle = "idle";
    }
}
