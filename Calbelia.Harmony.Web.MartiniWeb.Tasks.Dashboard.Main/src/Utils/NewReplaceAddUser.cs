/*
 * Distinguishes a new user from replacing or adding a surface.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils
{
	public enum NewReplaceAddUser
	{
		NewUser,
		ReplaceSurface,
        AddSurface
	}
}
