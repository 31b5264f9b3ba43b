/*
 * Exposes each view model of the remote sync task as a read-only property, resolved on every read
 * through the shared ServiceLocator instance. All the properties funnel into the static Get<T>, so
 * the class keeps no state of its own, and the lifetime and sharing of the returned objects are
 * decided entirely by that locator.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Data
{
    using Library.WFM.Silverlight.Data;
    using ViewModels;
    using RemoteSync.UserControls.ViewModels;

    /// <summary>
    /// Holds nothing but pass-through getters; adding a view model to the task means adding one
    /// property of the same shape whose type the ServiceLocator can resolve.
    /// </summary>
    public class TaskServiceLocator
    {
        /// <summary>
        /// Each getter calls Get again on every access rather than caching, so two reads return the
        /// same object only if the locator hands back the same one.
        /// </summary>
        public RemoteSyncUserControlModel RemoteSyncUserControlModel
        {
            get { return Get<RemoteSyncUserControlModel>(); }
        }

        public GuidedFlowRemoteSyncViewModel GuidedFlowRemoteSyncViewModel
        {
            get { return Get<GuidedFlowRemoteSyncViewModel>(); }
        }

        public RemoteSyncViewModel RemoteSyncViewModel
        {
            get { return Get<RemoteSyncViewModel>(); }
        }

        public HarmonyLinkSyncInstructionsViewModel HarmonyLinkSyncInstructionsViewModel
        {
            get { return Get<HarmonyLinkSyncInstructionsViewModel>(); }
        }

        public RemoteSyncCompletedViewModel RemoteSyncCompletedViewModel
        {
            get { return Get<RemoteSyncCompletedViewModel>(); }
        }

        public RemoteReadyToSyncViewModel RemoteReadyToSyncViewModel
        {
            get { return Get<RemoteReadyToSyncViewModel>(); }
        }

        public RemoteAutoSyncCompletedViewModel RemoteAutoSyncCompletedViewModel
        {
            get { return Get<RemoteAutoSyncCompletedViewModel>(); }
        }

        public RemoteReadyToUseViewModel RemoteReadyToUseViewModel
        {
            get { return Get<RemoteReadyToUseViewModel>(); }
        }

        public RemoteLanguagePickerViewModel RemoteLanguagePickerViewModel
        {
            get { return Get<RemoteLanguagePickerViewModel>(); }
        }

        public RemoteReadyToSyncHarmonyLinkViewModel RemoteReadyToSyncHarmonyLinkViewModel
        {
            get { return Get<RemoteReadyToSyncHarmonyLinkViewModel>(); }
        }

        public RemoteWaitingForSyncHarmonyLinkViewModel RemoteWaitingForSyncHarmonyLinkViewModel
        {
            get { return Get<RemoteWaitingForSyncHarmonyLinkViewModel>(); }
        }

        public ReturningUserRemoteWaitingForSyncHarmonyLinkViewModel ReturningUserRemoteWaitingForSyncHarmonyLinkViewModel
        {
            get { return Get<ReturningUserRemoteWaitingForSyncHarmonyLinkViewModel>(); }
        }

        public WifiSummaryPageViewModel WifiSummaryPageViewModel
        {
            get { return Get<WifiSummaryPageViewModel>(); }
        }

        public HubModeFirmwareUpdateViewModel HubModeFirmwareUpdateViewModel
        {
            get { return Get<HubModeFirmwareUpdateViewModel>(); }
        }

        public HubModeFirmwareUpdateAvailableViewModel HubModeFirmwareUpdateAvailableViewModel
        {
            get { return Get<HubModeFirmwareUpdateAvailableViewModel>(); }
        }

        public RemoteReadyToUseAfterHubOrRemoteRemovalViewModel RemoteReadyToUseAfterHubOrRemoteRemovalViewModel
        {
            get { return Get<RemoteReadyToUseAfterHubOrRemoteRemovalViewModel>(); }
        }

        public PairRemoteViewModel PairRemoteViewModel
        {
            get { return Get<PairRemoteViewModel>(); }
        }
        
        public SwitchRemoteViewModel SwitchRemoteViewModel
        {
            get { return Get<SwitchRemoteViewModel>(); }
        }
        
        /// <summary>
        /// Static so that code without an instance can resolve a type the same way the properties
        /// do; it asks ServiceLocator.GetInstance() for the current locator on each call and
        /// returns whatever that locator's Get&lt;T&gt; yields for T.
        /// </summary>
        public static T Get<T>()
        {
            return ServiceLocator.GetInstance().Get<T>();
        }
    }
}
