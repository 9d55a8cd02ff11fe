/*
 * Enter and leave each come in a plain form and a form suffixed with 2, with a single hold between
 * them; every value equals its identifier.
 */
namespace Manifest.SpineAnim
{
    public static class NutsAndBoltsTransition
    {
	    public const string NONE = "";
	    public const string nuts_bolts_enter = "nuts_bolts_enter";
	    public const string nuts_bolts_enter2 = "nuts_bolts_enter2";
	    public const string nuts_bolts_hold = "nuts_bolts_hold";
	    public const string nuts_bolts_leave = "nuts_bolts_leave";
	    public const string nuts_bolts_leave2 = "nuts_bolts_leave2";
    }
}
