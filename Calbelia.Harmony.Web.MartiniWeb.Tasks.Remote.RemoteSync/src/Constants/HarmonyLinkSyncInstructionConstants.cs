/*
 * Holds three string names for stepping a sync forward, back or cancelling it.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Constants
{
    public class HarmonyLinkSyncInstructionConstants
    {
        public const string Next = "Next";
        public const string Cancel = "Cancel";
        public const string Previous = "Previous";
    }
}
