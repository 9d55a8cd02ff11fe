//USE THIS INSTEAD TO AVOID THINGS LIKE THIS:
//"CJS can't call Fla: CS/Root/MCs$fla.ConstantsScript_281.ConstantsScript_282::get_instance()"
public class ConstantsScript
{
	private static ConstantsScript __instance;

	/// <summary>
	/// Created on first access. The default constructor is still public, so other instances can be
	/// made.
	/// </summary>
	public static ConstantsScript instance
	{
		get {
			if (__instance == null) {
				__instance = new ConstantsScript ();
			}
			return __instance;
		}
	}
}
