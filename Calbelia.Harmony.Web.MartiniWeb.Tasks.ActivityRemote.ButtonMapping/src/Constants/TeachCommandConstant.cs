/*
 * Lowercase string keys naming the teach-command view and its teach-next, delete-next and cancel
 * steps.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Constants
{
    public static class TeachCommandConstant
    {
        public const string TeachCommandView = "teachcommandview";

        public const string TeachNext = "teachnext";

        public const string DeleteNext = "deletenext";

        public const string Cancel = "cancel";
    }
}
