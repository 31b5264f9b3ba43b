/*
 * Supplies header text, subtitles, image path, margins and button visibility for a screen shown
 * after a hub or remote removal. Each getter chooses its value from the global
 * IsUpgradedRemoveHubFlow and IsUpgradedRemoveRemoteFlow flags. Construction resets the
 * language-picker navigation state and clears the SyncView value. The Skip button, and Next in the
 * remote flow, finish by setting household-retrieve and gallery-rollback state, clearing their
 * flow flag and navigating "cancel". Next in the hub flow goes to "CleanHubView" instead.
 */
using System;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
using Calbelia.Harmony.Web.Library.Common;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    /// <summary>
    /// View model for RemoteReadyToUseAfterHubOrRemoteRemoval
    /// </summary>
    public class RemoteReadyToUseAfterHubOrRemoteRemovalViewModel : ViewModel
    {

        public String HeaderText
        {
            get
            {
                // The hub flow is checked first, so it wins when both flags are set. When neither
                // flag is set the header is empty.
                if (GlobalState.IsUpgradedRemoveHubFlow)
                    return RemoteReadyToUseAfterHubOrRemoteRemovalView.UpgradedRemoveHubFlowHeaderText;
                if (GlobalState.IsUpgradedRemoveRemoteFlow)
                    return RemoteReadyToUseAfterHubOrRemoteRemovalView.UpgradedRemoveRemoteFlowHeaderText;
                return String.Empty;
            }
        }
        public String RemoteImagePath
        {
            get
            {
                string currentProductIdentifierString = GlobalState.GetValue<string>("martiniWeb/CurrentProductIdentifier");
                string productName = GlobalState.Product.HarmonyModelName;
                // The format receives the asset path and a file stem made from the model name with
                // spaces removed plus the ProImageString suffix for the active remote. For
                // example, a model name of "Model X 1" becomes "ModelX1" followed by that suffix.
                return string.Format(RemoteReadyToUseAfterHubOrRemoteRemovalView.RemoteImagePath, GlobalState.GetValue<String>("/martiniWeb/assetPath"), productName.Replace(" ", "") + GlobalState.ProImageString(GlobalState.Account.ActiveRemote));
            }
        }

        /// <summary>
        /// Only the remote flow uses SubTitleText for its first subtitle; the hub flow has its own
        /// Subtitle1 resource.
        /// </summary>
        public String SubTitle1
        {
            get
            {
                if (GlobalState.IsUpgradedRemoveHubFlow)
                    return string.Format(RemoteReadyToUseAfterHubOrRemoteRemovalView.UpgradedRemoveHubFlowSubtitle1, GlobalState.Product.DisplayName);
                if (GlobalState.IsUpgradedRemoveRemoteFlow)
                    return string.Format(RemoteReadyToUseAfterHubOrRemoteRemovalView.UpgradedRemoveRemoteFlowSubTitleText, GlobalState.Product.DisplayName);
                return String.Empty;
            }
        }

        /// <summary>
        /// Only the hub flow shows a second and third subtitle; in the remote flow they are empty.
        /// </summary>
        public String SubTitle2
        {
            get
            {
                if (GlobalState.IsUpgradedRemoveHubFlow)
                    return string.Format(RemoteReadyToUseAfterHubOrRemoteRemovalView.UpgradedRemoveHubFlowSubtitle2, GlobalState.Product.DisplayName);
                return String.Empty;
            }
        }

        public String SubTitle3
        {
            get
            {
                if (GlobalState.IsUpgradedRemoveHubFlow)
                    return RemoteReadyToUseAfterHubOrRemoteRemovalView.UpgradedRemoveHubFlowSubtitle3;
                return String.Empty;
            }
        }

        public String SubTitle1Margin
        {
            get
            {
                // Margins are Thickness strings in the order left top right bottom. "0 25 0 0"
                // adds 25 above the first subtitle in either flow, and "0" adds nothing.
                if (GlobalState.IsUpgradedRemoveHubFlow || GlobalState.IsUpgradedRemoveRemoteFlow)
                    return "0 25 0 0";
                return "0";
            }
        }

        public String SubTitle3Margin
        {
            get
            {
                // Matches SubTitle3, which is empty outside the hub flow, so no space is reserved
                // for it there.
                if (GlobalState.IsUpgradedRemoveHubFlow)
                    return "0 20 0 0";
                return "0";
            }
        }

        public String SubTitle2Margin
        {
            get
            {
                // Matches SubTitle2, which is empty outside the hub flow.
                if (GlobalState.IsUpgradedRemoveHubFlow)
                    return "0 20 0 0";
                return "0";
            }
        }

        public String NextButtonText
        {
            get
            {
                // Unlike the other getters, this one checks the remote flow first, so Done text is
                // shown when both flags are set.
                if (GlobalState.IsUpgradedRemoveRemoteFlow)
                    return RemoteReadyToUseAfterHubOrRemoteRemovalView.DoneText;
                if (GlobalState.IsUpgradedRemoveHubFlow)
                    return RemoteReadyToUseAfterHubOrRemoteRemovalView.NextButtonText;
                return string.Empty;
            }
        }

        /// <summary>
        /// Both the Next text and the Skip button are shown only in the hub flow.
        /// </summary>
        public Boolean IsNextTextVisible
        {
            get { return GlobalState.IsUpgradedRemoveHubFlow; }
        }

        public Boolean IsSkipButtonVisible
        {
            get { return GlobalState.IsUpgradedRemoveHubFlow; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RemoteReadyToUseAfterHubOrRemoteRemovalViewModel()
        {
            // Resets the state so CloseLanguagePicker, if reached later, does not treat it as a
            // first-chance entry.
            GlobalState.SetValue<RemoteLanguagePickerState>("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.NotFromLanguagePicker);
            // turnning this off ,once navigated to this view, as navigation happens twice from sync view, once for remote and again for hub
            GlobalState.SetValue<String>("martiniWeb/SyncView", null);
        }
        public void SkipButtonAction()
        {
            // The same state as the remote-flow branch of NextButtonAction, except that this path
            // clears the hub flag.
            GlobalState.SetValue<bool>("/martiniWeb/isHouseholdRetrieveRequired", true);//retrieve both remotes and hubs after sync
            GlobalState.SetValue<Boolean>("/martiniWeb/account/IsReturningUserAddingRemote", false);
            GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = true;

            // The flag is cleared before navigating so the getters on later screens no longer
            // treat this as the hub flow.
            GlobalState.SetValue<Boolean>("martiniWeb/IsUpgradedRemoveHubFlow", false);
            this.Navigate("cancel");
        }
        public void NextButtonAction()
        {
            // Queued on the dispatcher, so the flags are read when the action runs rather than at
            // the click.
            SmartDispatcher.BeginInvoke(() =>
            {
                if (GlobalState.IsUpgradedRemoveHubFlow)
                {
                    // The hub flag stays set on this path, so the next view still sees the hub
                    // flow.
                    Navigate("CleanHubView");
                }
                else if (GlobalState.IsUpgradedRemoveRemoteFlow)
                {
                    GlobalState.SetValue<bool>("/martiniWeb/isHouseholdRetrieveRequired", true);//retrieve both remotes and hubs after sync
                    GlobalState.SetValue<Boolean>("/martiniWeb/account/IsReturningUserAddingRemote", false);
                    GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = true;

                    // Clearing the flag ends the remote flow before returning through "cancel".
                    GlobalState.SetValue<Boolean>("martiniWeb/IsUpgradedRemoveRemoteFlow", false);
                    this.Navigate("cancel");
                }
            });

        }

    }
}
