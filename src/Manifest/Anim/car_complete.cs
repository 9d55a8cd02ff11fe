/*
 * Four string keys; each value apart from NONE equals its identifier.
 */
namespace Manifest.Anim
{
    public static class car_complete
    {
	    public const string NONE = "";
	    public const string Idle = "Idle";
	    public const string Leave = "Leave";
	    public const string Enter = "Enter";
    }
}
