/*
 * Three string keys plus NONE, each value repeating its identifier; checkmark has the same value
 * as GameplayUIEffects.checkmark.
 */
namespace Manifest.SpineAnim
{
    public static class ConnectAnimations
    {
	    public const string NONE = "";
	    public const string button_pressing = "button_pressing";
	    public const string checkmark = "checkmark";
	    public const string signal = "signal";
    }
}
