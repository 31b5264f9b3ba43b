/*
 * Defines string values for remote sync operations, including SyncComplete and ComplationError.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Constants
{
    public class RemoteSyncOperationConstants
    {
        /// <summary>
        /// The Previous constant holds the value "Back", not "Previous".
        /// </summary>
        public const string Previous = "Back";
        public const string Cancel = "Cancel";
        public const string SyncComplete = "SyncComplete";
        public const string Next = "Next";
        public const string ComplationError = "ComplationError";
    }
}
