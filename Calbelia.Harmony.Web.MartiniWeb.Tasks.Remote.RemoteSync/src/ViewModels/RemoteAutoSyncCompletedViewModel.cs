/*
 * Backs the screen shown after a remote finishes auto-sync. The constructor builds the remote
 * image path, picks the Next or Finish button text from the product's capabilities and the
 * replacement-flow flag, and clears the language-picker and sync-view state. Whenever the state
 * list changes and a remote is active, StateListChanged fills the layout, text and carousel image
 * properties for that kind of remote. HandleFinishButtonClicked resets the migration counters and,
 * when supported, marks the active remote's sync conflict as handled in the shared remotes state.
 * It then clears the guided flag and either navigates to replacementCancel, CloseFlow or done, or
 * logs out.
 */
using System;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls.Utils;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    /// <summary>
    /// View model bound to the auto-sync-completed view; the product, account and active remote all
    /// come from GlobalState rather than being passed in.
    /// </summary>
    public class RemoteAutoSyncCompletedViewModel : ViewModel
    {
        #region member attributes
        /// <summary>
        /// Backing fields for the bindable properties below; each setter stores the value and
        /// raises a change notification under the property's name.
        /// </summary>
        private string m_RemoteReady;
        private string m_HasHowToVideo;
        private string m_BackgroundImage;
        private string m_VideoHowTo;
        private string m_HelpLabel;
        private string m_NextButtonText;
        private string m_GridMargin;
        private bool m_IsTempletonRemote;
        private string m_CoroselBaseImagePath;
        private string m_CoroselImagePath1;
        private string m_CoroselImagePath2;
        private string m_CoroselImagePath3;
        private string m_HarmonyLinkRemoteImagePath;
        private string m_RemoteImagePath;
        #endregion member attributes

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public RemoteAutoSyncCompletedViewModel()
        {
            var skinId = GlobalState.Product.SkinId;

            // Harmony Link Regional changes.
            var modelName = GlobalState.Product.HarmonyModelName;
            // For these four product identifiers the region-qualified model name replaces the
            // plain one, so the image name built below includes the region.
            if ((GlobalState.Product.ProductIdentifier == "80") ||
                (GlobalState.Product.ProductIdentifier == "81") ||
                (GlobalState.Product.ProductIdentifier == "78") ||
                (GlobalState.Product.ProductIdentifier == "79"))
            {
                modelName = GlobalState.Product.HarmonyModelNameWithRegion;
            }

            // The resource format receives the asset root and a name made of the model name plus
            // the string ProImageString returns for the active remote; the format string decides
            // how the two combine.
            RemoteImagePath = string.Format(Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.RemoteImagePath,
                                        GlobalState.GetValue<string>("/martiniWeb/assetPath"),
                                        modelName + GlobalState.ProImageString(GlobalState.Account.ActiveRemote));

            // Next is shown only when the product supports both MYHARMONY and BLUETOOTH and this
            // is not a replacement flow. In that same case HandleFinishButtonClicked goes on to
            // done or CloseFlow rather than replacementCancel or logout.
            if (GlobalState.Product.HasCapability(SupportedCapability.MYHARMONY, false)
                && GlobalState.Product.HasCapability(SupportedCapability.BLUETOOTH, false) && !GlobalState.GetValue<bool>("/martiniWeb/isReplacementFlow"))
            {
                NextButtonText = Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.NextButtonText;
            }
            else
            {
                NextButtonText = Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.FinishButton;
            }

            // ResetState Language picker state
            GlobalState.SetValue("martiniWeb/NavigatedFromLanguagePicker", RemoteLanguagePickerState.NotApplicable);

            // reset the state
            GlobalState.SetValue<string>("martiniWeb/SyncView", null);
           
        }
        #endregion constructor

        #region inherited properties
        /// <summary>
        /// Filled by Ninject property injection after construction, so it is not yet available
        /// inside the constructor.
        /// </summary>
        [Inject]
        public LoginController LoginController { get; set; }

        /// <summary>
        /// Injected the same way; HandleFinishButtonClicked checks both this and its ActiveUnit for
        /// null before it updates the remote state.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }
        #endregion inherited properties

        #region visual properties
        public string RemoteReady
        {
            get { return m_RemoteReady; }
            set
            {
                m_RemoteReady = value;
                RaisePropertyChanged("RemoteReady");
            }
        }
        
        public string HasHowToVideo
        {
            get { return m_HasHowToVideo; }
            set
            {
                m_HasHowToVideo = value;
                RaisePropertyChanged("HasHowToVideo");
            }
        }
        
        public string BackgroundImage
        {
            get { return m_BackgroundImage; }
            set
            {
                m_BackgroundImage = value;
                RaisePropertyChanged("BackgroundImage");
            }
        }

        public string VideoHowTo
        {
            get { return m_VideoHowTo; }
            set
            {
                m_VideoHowTo = value;
                RaisePropertyChanged("VideoHowTo");
            }
        }

        public string HelpLabel
        {
            get { return m_HelpLabel; }
            set
            {
                m_HelpLabel = value;
                RaisePropertyChanged("HelpLabel");
            }
        }
        
        public string NextButtonText
        {
            get { return m_NextButtonText; }
            set
            {
                m_NextButtonText = value;
                RaisePropertyChanged("NextButtonText");
            }
        }

        public string GridMargin
        {
            get { return m_GridMargin; }
            set
            {
                m_GridMargin = value;
                RaisePropertyChanged("GridMargin");
            }
        }

        public bool IsTempletonRemote
        {
            get { return m_IsTempletonRemote; }
            set
            {
                m_IsTempletonRemote = value;
                RaisePropertyChanged("IsTempletonRemote");
            }
        }

        /// <summary>
        /// Unlike the properties above, the carousel setters raise a notification only when the
        /// value changes, so repeated StateListChanged calls with the same asset path do not
        /// refresh the images.
        /// </summary>
        public string CoroselBaseImagePath
        {
            get { return m_CoroselBaseImagePath; }

            set
            {
                if (m_CoroselBaseImagePath != value)
                {
                    m_CoroselBaseImagePath = value;
                    RaisePropertyChanged("CoroselBaseImagePath");
                }
            }
        }

        public string CoroselImagePath1
        {
            get { return m_CoroselImagePath1; }

            set
            {
                if (m_CoroselImagePath1 != value)
                {
                    m_CoroselImagePath1 = value;
                    RaisePropertyChanged("CoroselImagePath1");
                }
            }
        }

        public string CoroselImagePath2
        {
            get { return m_CoroselImagePath2; }

            set
            {
                if (m_CoroselImagePath2 != value)
                {
                    m_CoroselImagePath2 = value;
                    RaisePropertyChanged("CoroselImagePath2");
                }
            }
        }

        public string CoroselImagePath3
        {
            get { return m_CoroselImagePath3; }

            set
            {
                if (m_CoroselImagePath3 != value)
                {
                    m_CoroselImagePath3 = value;
                    RaisePropertyChanged("CoroselImagePath3");
                }
            }
        }

        /// <summary>
        /// Resolved from the resource set by the product's capabilities on every read;
        /// StateListChanged raises its notification so the view reads it again when the active
        /// remote changes.
        /// </summary>
        public String AdjustmentReminder
        {
            get { return CapabilitiesBasedResourceResolver.GetByCapability(Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.ResourceManager, "AdjustmentReminder"); }
        }

        #endregion visual properties

        #region public methods
        /// <summary>
        /// Runs when the shared state list changes. While no remote is active nothing is updated,
        /// so the layout, text and carousel properties keep their earlier values.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            if (GlobalState.ActiveRemote != null)
            {
                RaisePropertyChanged("AdjustmentReminder");
                                
                // A Harmony 350 remote gets no background image, the Templeton layout flag and a
                // top margin of 10; other remotes get the welcome background and a top margin of
                // 40.
                if (GlobalState.IsActiveRemoteHarmony350())
                {
                    BackgroundImage = "";
                    IsTempletonRemote = true;
                    GridMargin = "0,10,0,0";
                }
                else
                {
                    BackgroundImage = "../Assets/Images/welcome-screen.png";
                    IsTempletonRemote = false;
                    GridMargin = "0,40,0,0";

                }

                // Revue and Olive remotes use the Harmony app wording, help label and link image.
                // The else branch does not reset HelpLabel or HarmonyLinkRemoteImagePath, so those
                // keep whatever they last held.
                if (GlobalState.IsActiveRemoteRevue() || GlobalState.IsActiveRemoteOlive())
                {
                    HarmonyLinkRemoteImagePath = Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.HarmonyLinkRemoteImagePathFormat(GlobalState.GetValue<string>("/martiniWeb/assetPath"));
                    RemoteReady = Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.HarmonyAppReady;
                    VideoHowTo = Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.VideoHowToUseHarmonyApp;
                    HelpLabel = Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.HelpLabel;
                }
                else
                {
                    RemoteReady = Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.RemoteReady;
                    VideoHowTo = Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.VideoHowTo;
                }
                SetCarouselImages();
            }
        }

        /// <summary>
        /// Builds each carousel path by appending a fixed file name under Images/ to the asset
        /// path; with an asset path of "/assets/" the first becomes
        /// "/assets/Images/carousel_bg.png". A null asset path formats as an empty string, which
        /// gives relative paths.
        /// </summary>
        private void SetCarouselImages()
        {
            CoroselBaseImagePath = String.Format("{0}Images/carousel_bg.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            CoroselImagePath1 = String.Format("{0}Images/carousel_activity.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            CoroselImagePath2 = String.Format("{0}Images/carousel_devices.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            CoroselImagePath3 = String.Format("{0}Images/carousel_fav.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
        }
        /// <summary>
        /// Order matters: the counters and remote state are updated first, because every exit below
        /// navigates away or logs out.
        /// </summary>
        public void HandleFinishButtonClicked()
        {
            // reset activity migration summary info.
            {
                // Zeroed so the migration summary counts from this sync do not carry into a later
                // flow.
                GlobalState.MemberWebDevices_MigratedActivitiesCount = 0;
                GlobalState.MemberWebDevices_DiscardedActivitiesCount = 0;
            }

            // update remote state info
            if (GlobalState.Product.HasCapability(SupportedCapability.ADDEDSTARTIDENTIFY, false)
                && RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null && GlobalState.ActiveRemote != null)
            {
                // The collection is read, created if absent, and given an entry for the active
                // remote id if it has none, so the indexer below always finds that entry. This
                // runs only when the product has ADDEDSTARTIDENTIFY and a communicator unit and an
                // active remote exist.
                RemotesStateInfo remotesStateInfo = GlobalState.GetValue<RemotesStateInfo>("/martiniWeb/remotesStateInfo");
                if (remotesStateInfo == null)
                    remotesStateInfo = new RemotesStateInfo();

                if (!remotesStateInfo.Contains(GlobalState.ActiveRemote.Id))
                {
                    RemoteStateInfo info = new RemoteStateInfo();
                    info.RemoteId = GlobalState.ActiveRemote.Id;
                    remotesStateInfo.Add(info);
                }
                remotesStateInfo[GlobalState.ActiveRemote.Id].SyncConflictHandled = true;
                // Written back so a collection created above becomes part of the global state.
                GlobalState.SetValue("/martiniWeb/remotesStateInfo", remotesStateInfo);
            }

            if (GlobalState.Product.HasCapability(SupportedCapability.MYHARMONY, false)
                && GlobalState.Product.HasCapability(SupportedCapability.BLUETOOTH, false))
            {
                // With both capabilities, a replacement flow leaves through replacementCancel and
                // then clears the replacement and guided flags; the navigation call comes before
                // those flag updates.
                if (GlobalState.GetValue<bool>("/martiniWeb/isReplacementFlow"))
                {
                    Navigate("replacementCancel");

                    // update state info
                    GlobalState.SetValue("/martiniWeb/isReplacementFlow", false);
                    GlobalState.SetValue("/martiniWeb/isGuided", false);

                    return;
                }
                else
                {
                    // update state info
                    GlobalState.SetValue("/martiniWeb/isGuided", false);

                    // If replacement remote add request then retrieve data from account required.
                    if (GlobalState.GetValue<Boolean>("/martiniWeb/account/IsReturningUserAddingRemote"))
                    {
                        // Request for account data refresh with new remote information.
                        GlobalState.SetValue("/martiniWeb/isHouseholdRetrieveRequired", true);

                        // A returning user who is adding a remote goes to CloseFlow with a
                        // household reload requested, so the account data picks up the new remote.
                        Navigate("CloseFlow");

                        return;
                    }

                    // Every path in this branch returns, so the checks below run only for products
                    // that lack either capability.
                    Navigate("done");

                    return;
                }
            }
            else
            {
               // Products without both capabilities clear only the guided flag here and fall
               // through to the checks below.
               GlobalState.SetValue("/martiniWeb/isGuided", false);
            }
            
            // If replacement remote add request then retrieve data from account required.
            if (GlobalState.GetValue<Boolean>("/martiniWeb/account/IsReturningUserAddingRemote") && !GlobalState.IsActiveRemoteHarmony350())
            {
                // Request for account data refresh with new remote information.
                GlobalState.SetValue("/martiniWeb/isHouseholdRetrieveRequired", true);

                // Same returning-user handling as above, but skipped for Harmony 350 remotes,
                // which reach the logout below instead.
                Navigate("CloseFlow");

                return;
            }

            // A Harmony 350 session ends with a logout rather than navigating to done.
            if(!(GlobalState.IsActiveRemoteHarmony350()))
            {
                Navigate("done");
            }
            else
            {
                new SharedEvents().logout();
            }
        }

        /// <summary>
        /// In Chrome nothing is launched. Elsewhere, Harmony 300 gets HowToVideoUrl and every other
        /// remote, in each remaining branch, gets HowToVideoUrlMolson.
        /// </summary>
        public void HowToVideoLinkClick()
        {
            if (!BrowserUtil.IsRightBrowser(BrowserUtil.ChromeBrowserName))
            {

                if (GlobalState.IsActiveRemoteHarmony200())
                {
                    LinkLauncher.LaunchVideoAsset(Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.HowToVideoUrlMolson);
                }
                else if (GlobalState.IsActiveRemoteHarmony300())
                {
                    LinkLauncher.LaunchVideoAsset(Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.HowToVideoUrl);
                }
                else if (GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteHarmony800())
                {
                    LinkLauncher.LaunchVideoAsset(Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.HowToVideoUrlMolson);
                }
                else
                {
                    LinkLauncher.LaunchVideoAsset(Tasks_Remote_RemoteSync_RemoteAutoSyncCompletedView.HowToVideoUrlMolson);
                }
            }
        }
        #endregion public methods

        /// <summary>
        /// Set only for Revue and Olive remotes, from StateListChanged.
        /// </summary>
        public string HarmonyLinkRemoteImagePath
        {
            get { return m_HarmonyLinkRemoteImagePath; }
            set
            {
                m_HarmonyLinkRemoteImagePath = value;
                RaisePropertyChanged("HarmonyLinkRemoteImagePath");
            }
        }

        /// <summary>
        /// Set once in the constructor from the model name; StateListChanged does not refresh it.
        /// </summary>
        public string RemoteImagePath
        {
            get { return m_RemoteImagePath; }
            set
            {
                m_RemoteImagePath = value;
                RaisePropertyChanged("RemoteImagePath");
            }
        }
    }
}
