/*
 * Supplies the bindable layout values (image paths, margins, grid column and span, titles) for the
 * remote sync screen and runs the setup when that screen is activated. Most setters store a value
 * and raise PropertyChanged so the view re-binds. The RemoteImagePath getter also sets
 * IsTempletonRemote, IsHarmonyTouchRemote, ColumnValue, SpanValue and margins whenever it is read.
 * Initialize records the sync start in global state, works out upgrade flags from product
 * capabilities, the wifi flag and remote mode, picks titles and margins, hooks remote events and
 * sets the carousel images. StateListChanged sets the status text and caches account state, and
 * UpdateLog sends the collected client logs, finishing in
 * WebUserAccountDirector_SubmitUserDataLogsCompleted.
 */
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Library.Common;
using Newtonsoft.Json.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using RemoteSyncUserControl = Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks_Remote_RemoteSync_RemoteSyncUserControl;

    public partial class RemoteSyncUserControlModel : ViewModel, Calbelia.Harmony.Web.Library.WFM.Core.Views.IGuidableViewModel, System.ComponentModel.INotifyPropertyChanged, Calbelia.Harmony.Web.Library.WFM.Core.Views.IGuidableOperation
    {
        /// <summary>
        /// Computed on every read by putting the current product's display name into the resource
        /// format string; it has no backing field, so no change notification is raised for it.
        /// </summary>
        public string ContinueWithoutWifiContent
        {
            get { return string.Format(RemoteSyncUserControl.ContinueWithoutWifiContent, GlobalState.Product.DisplayName); }
        }

        /// <summary>
        /// The carousel path setters raise PropertyChanged only when the new string differs from
        /// the stored one, so assigning the same path again causes no re-binding.
        /// </summary>
        public string CoroselBaseImagePath
        {
            get
            {
                return m_CoroselBaseImagePath;
            }
            set
            {
                // Uses string value equality, so two null values count as equal and raise no
                // event.
                if (m_CoroselBaseImagePath != value)
                {
                    m_CoroselBaseImagePath = value;
                    RaisePropertyChanged("CoroselBaseImagePath");
                }
            }
        }

        public string CoroselImagePath1
        {
            get
            {
                return m_CoroselImagePath1;
            }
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
            get
            {
                return m_CoroselImagePath2;
            }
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
            get
            {
                return m_CoroselImagePath3;
            }
            set
            {
                if (m_CoroselImagePath3 != value)
                {
                    m_CoroselImagePath3 = value;
                    RaisePropertyChanged("CoroselImagePath3");
                }
            }
        }

        public string CoroselImagePath4
        {
            get
            {
                return m_CoroselImagePath4;
            }
            set
            {
                if (m_CoroselImagePath4 != value)
                {
                    m_CoroselImagePath4 = value;
                    RaisePropertyChanged("CoroselImagePath4");
                }
            }
        }

        public string CoroselImagePath5
        {
            get
            {
                return m_CoroselImagePath5;
            }
            set
            {
                if (m_CoroselImagePath5 != value)
                {
                    m_CoroselImagePath5 = value;
                    RaisePropertyChanged("CoroselImagePath5");
                }
            }
        }

        public string CoroselImagePath6
        {
            get
            {
                return m_CoroselImagePath6;
            }
            set
            {
                if (m_CoroselImagePath6 != value)
                {
                    m_CoroselImagePath6 = value;
                    RaisePropertyChanged("CoroselImagePath6");
                }
            }
        }

        public string CoroselImagePath7
        {
            get
            {
                return m_CoroselImagePath7;
            }
            set
            {
                if (m_CoroselImagePath7 != value)
                {
                    m_CoroselImagePath7 = value;
                    RaisePropertyChanged("CoroselImagePath7");
                }
            }
        }

        public string CoroselImagePath8
        {
            get
            {
                return m_CoroselImagePath8;
            }
            set
            {
                if (m_CoroselImagePath8 != value)
                {
                    m_CoroselImagePath8 = value;
                    RaisePropertyChanged("CoroselImagePath8");
                }
            }
        }

        /// <summary>
        /// The sprite paths use the same compare-then-notify pattern as the numbered carousel
        /// paths.
        /// </summary>
        public string CoroselSpriteImagePath1
        {
            get
            {
                return m_CoroselSpriteImagePath1;
            }
            set
            {
                if (m_CoroselSpriteImagePath1 != value)
                {
                    m_CoroselSpriteImagePath1 = value;
                    RaisePropertyChanged("CoroselSpriteImagePath1");
                }
            }
        }

        public string CoroselSpriteImagePath2
        {
            get
            {
                return m_CoroselSpriteImagePath2;
            }
            set
            {
                if (m_CoroselSpriteImagePath2 != value)
                {
                    m_CoroselSpriteImagePath2 = value;
                    RaisePropertyChanged("CoroselSpriteImagePath2");
                }
            }
        }

        public string CoroselSpriteImagePath3
        {
            get
            {
                return m_CoroselSpriteImagePath3;
            }
            set
            {
                if (m_CoroselSpriteImagePath3 != value)
                {
                    m_CoroselSpriteImagePath3 = value;
                    RaisePropertyChanged("CoroselSpriteImagePath3");
                }
            }
        }

        /// <summary>
        /// Unlike the carousel paths, this setter and the layout setters below raise
        /// PropertyChanged on every assignment, even when the value has not changed.
        /// </summary>
        public string AppStorePath
        {
            get { return m_AppStorePath; }
            set
            {
                m_AppStorePath = value;
                RaisePropertyChanged("AppStorePath");
            }
        }

        public string ColumnValue
        {
            get { return m_ColumnValue; }
            set
            {
                m_ColumnValue = value;
                RaisePropertyChanged("ColumnValue");
            }
        }

        public string SpanValue
        {
            get { return m_SpanValue; }
            set
            {
                m_SpanValue = value;
                RaisePropertyChanged("SpanValue");
            }
        }

        /// <summary>
        /// Whatever margin is assigned is replaced with a zero margin when IsLERemoteSync is true,
        /// so callers cannot set a non-zero margin in that case.
        /// </summary>
        public string RemoteImageMargin
        {
            get { return m_RemoteImageMargin; }
            set
            {
                m_RemoteImageMargin = value;
                if (IsLERemoteSync)
                {
                    // Overwrites the stored value before notifying, so the view only ever sees the
                    // zero margin for this case.
                    m_RemoteImageMargin = "0,0,0,0";
                }
                RaisePropertyChanged("RemoteImageMargin");

            }
        }

        public string SyncTipsMargin
        {
            get { return m_SyncTipsMargin; }
            set
            {
                m_SyncTipsMargin = value;
                RaisePropertyChanged("SyncTipsMargin");
            }
        }

        public string GooglePlayPath
        {
            get { return m_GooglePlayPath; }
            set
            {
                m_GooglePlayPath = value;
                RaisePropertyChanged("GooglePlayPath");
            }


        }

        /// <summary>
        /// Queries global state on every read and has no setter, so the view is not told when the
        /// answer changes.
        /// </summary>
        public bool IsEliteFamily
        {
            get
            {
                return GlobalState.IsActiveRemoteHarmonyEliteFamily();
            }
        }

        /// <summary>
        /// Reading this getter has side effects: it sets IsTempletonRemote, IsHarmonyTouchRemote,
        /// ColumnValue, SpanValue and the margins. For identifier "112" it returns the local elite
        /// laptop image with ColumnValue "0" and SpanValue "2". For "104" IsHarmonyTouchRemote
        /// becomes true, but the code falls through to the formatted asset path with ColumnValue
        /// "1". For "80" the formatted path uses the model name with region.
        /// </summary>
        public string RemoteImagePath
        {
            get
            {
                string strRemote = GlobalState.Product.HarmonyModelName;
                string strPath = string.Empty;

                // strPath is returned only by the early branch below; "106.111" gets the elite
                // path here, but it is not among the early-return identifiers, so for it the
                // formatted asset path is returned instead.
                if (GlobalState.Product.ProductIdentifier == "112" || GlobalState.Product.ProductIdentifier == "106.111")
                {
                    strPath = "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/Remote-Laptop-Elite.png";
                }
                else
                {
                    strPath = "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/Remote-Laptop.png";
                }

                // Only identifiers "80" and "81" use the region-qualified model name when building
                // the asset file name.
                if (GlobalState.Product.ProductIdentifier == "80" || GlobalState.Product.ProductIdentifier == "81")
                {
                    strRemote = GlobalState.Product.HarmonyModelNameWithRegion;
                }

                // Same Templeton check as in Initialize: a 350 remote counts only inside the
                // guided flow.
                if (GlobalState.IsActiveRemoteHarmony350() && IsGuidedFlow)
                {
                    IsTempletonRemote = true;
                }
                else
                {
                    IsTempletonRemote = false;
                }

                if (GlobalState.Product.ProductIdentifier == "99" || GlobalState.Product.ProductIdentifier == "102" || GlobalState.Product.ProductIdentifier == "104" || GlobalState.Product.ProductIdentifier == "112")
                {
                    IsHarmonyTouchRemote = true;
                }
                else
                {
                    IsHarmonyTouchRemote = false;
                }
                // These three identifiers place the remote image in column 0 spanning two columns
                // and return the local image right away.
                if (GlobalState.Product.ProductIdentifier == "99" || GlobalState.Product.ProductIdentifier == "102" || GlobalState.Product.ProductIdentifier == "112")
                {
                    ColumnValue = "0";
                    SpanValue = "2";
                    // In the guided flow SyncTipsMargin is left at whatever value it already had;
                    // only the non-guided branch shifts the sync tips left.
                    if (IsGuidedFlow)
                    {
                        // Goes through the RemoteImageMargin setter, which can still force a zero
                        // margin for LE remote sync.
                        RemoteImageMargin = "10,0,40,0";
                    }
                    else
                    {
                        RemoteImageMargin = "0,0,40,0";
                        SyncTipsMargin = "-70,0,0,0";
                    }
                    return strPath;
                }
                // Every other product gets single-column layout and resets SyncTipsMargin, undoing
                // the shift set by the branch above if a different product was shown earlier.
                ColumnValue = "1";
                SpanValue = "1";
                RemoteImageMargin = "40,0,40,0";
                SyncTipsMargin = "0,0,0,0";
                // The file name is the remote name followed by the suffix that ProImageString
                // returns for the account's active remote, inserted with the configured asset path
                // into the resource format.
                return string.Format(RemoteSyncUserControl.RemoteImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"), strRemote + GlobalState.ProImageString(GlobalState.Account.ActiveRemote));
            }

        }

        /// <summary>
        /// Chooses the elite connection image for identifiers "112" and "106.111", or for any
        /// product that reports remote firmware support.
        /// </summary>
        public string ConnectRemoteImagePath
        {
            get
            {
                if (GlobalState.Product.ProductIdentifier == "112" || GlobalState.Product.ProductIdentifier == "106.111" || GlobalState.Product.HasCapability(SupportedCapability.RemoteFirmwareSupport))
                {
                    return "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/Remote-Comp-Elite.png";
                }
                return "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/Remote-Comp.png";
            }
        }

        /// <summary>
        /// Unlike ConnectRemoteImagePath, this checks only the two identifiers and not the firmware
        /// capability, so a firmware-capable product with another identifier gets the standard
        /// image here.
        /// </summary>
        public string RemotePath
        {
            get
            {
                if (GlobalState.Product.ProductIdentifier == "112" || GlobalState.Product.ProductIdentifier == "106.111")
                {
                    return "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/Remote-Elite.png";
                }
                return "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/Remote.png";
            }
        }

        /// <summary>
        /// Added for Harmony Touch Plus (H999, H902, H904, H220, H900, H700 and H600) complete redesign
        /// </summary>
        public string HarmonyTouchPlusFirstColumnWidth
        {
            get { return m_HarmonyTouchPlusFirstColumnWidth; }
            set
            {
                m_HarmonyTouchPlusFirstColumnWidth = value;
                RaisePropertyChanged("HarmonyTouchPlusFirstColumnWidth");
            }
        }

        /// <summary>
        /// The Touch Plus layout values are stored as strings and handed to the view as they are;
        /// nothing here parses or checks their format.
        /// </summary>
        public string HarmonyTouchPlusSecondColumnWidth
        {
            get { return m_HarmonyTouchPlusSecondColumnWidth; }
            set
            {
                m_HarmonyTouchPlusSecondColumnWidth = value;
                RaisePropertyChanged("HarmonyTouchPlusSecondColumnWidth");
            }
        }

        public string HarmonyTouchPlusRemoteMargin
        {
            get { return m_HarmonyTouchPlusRemoteMargin; }
            set
            {
                m_HarmonyTouchPlusRemoteMargin = value;
                RaisePropertyChanged("HarmonyTouchPlusRemoteMargin");
            }
        }

        public string HarmonyTouchPlusRemoteHorizontalAlignment
        {
            get { return m_HarmonyTouchPlusRemoteHorizontalAlignment; }
            set
            {
                m_HarmonyTouchPlusRemoteHorizontalAlignment = value;
                RaisePropertyChanged("HarmonyTouchPlusRemoteHorizontalAlignment");
            }
        }

        public string HarmonyTouchPlusRemoteBorderThickness
        {
            get { return m_HarmonyTouchPlusRemoteBorderThickness; }
            set
            {
                m_HarmonyTouchPlusRemoteBorderThickness = value;
                RaisePropertyChanged("HarmonyTouchPlusRemoteBorderThickness");
            }
        }

        /// <summary>
        /// Notifies on every assignment, like the other Touch Plus values.
        /// </summary>
        public string HarmonyTouchPlusUpgradeCompleteTitle
        {
            get { return m_HarmonyTouchPlusUpgradeCompleteTitle; }
            set
            {
                m_HarmonyTouchPlusUpgradeCompleteTitle = value;
                RaisePropertyChanged("HarmonyTouchPlusUpgradeCompleteTitle");
            }
        }

        public string HarmonyTouchPlusStatusMargin
        {
            get { return m_HarmonyTouchPlusStatusMargin; }
            set
            {
                m_HarmonyTouchPlusStatusMargin = value;
                RaisePropertyChanged("HarmonyTouchPlusStatusMargin");
            }
        }

        /// <summary>
        /// Plain flag with notification; true or false is applied by the view binding.
        /// </summary>
        public bool IsHarmonyTouchPlusTitleVisible
        {
            get { return m_IsHarmonyTouchPlusTitleVisible; }
            set
            {
                m_IsHarmonyTouchPlusTitleVisible = value;
                RaisePropertyChanged("IsHarmonyTouchPlusTitleVisible");
            }
        }

        #region IOperation methods 



        /// <summary>
        /// Gathers the client-side log entries, adds personal data only with consent, and submits
        /// them asynchronously for the current account. The result is handled by
        /// WebUserAccountDirector_SubmitUserDataLogsCompleted. When no logs are available it writes
        /// one error entry instead of submitting.
        /// </summary>
        public void UpdateLog()
        {
            // GetLogs is called again below, so the null check relies on it returning the same
            // list both times.
            if (ClientSideLogger.GetLogs() != null)
            {

                // A missing account or account Id is sent as account id 0 rather than stopping the
                // submission.
                Account account = GetStateValue<Account>(Calbelia.Harmony.Web.Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/account");
                AccountId accountId = new AccountId
                {
                    Value = account == null || account.Id == null ? 0 : account.Id.Value
                };

                ObservableCollection<ClientSideLogEntry> logEntries = new ObservableCollection<ClientSideLogEntry>();

                // Consent is read once, before the loop, so every entry in this batch is treated
                // the same.
                bool isDataConsent = GlobalState.DataConsent;

              
                // The merge changes each log item's Parameters in place. Keys already present keep
                // their value: with Parameters {email=a} and PiiParameters {email=b, name=c}, the
                // result is {email=a, name=c}.
                ClientSideLogger.GetLogs().ForEach(item =>
                {
                    // add pii data if  pii data is enabled
                    if (isDataConsent)
                    {
                        // add all pii keys to parameter object so, it can be submitted to backend.
                        foreach (var kv in item.PiiParameters)
                        {
                            if (!item.Parameters.ContainsKey(kv.Key))
                            item.Parameters.Add(kv.Key, kv.Value);
                        }
                    }

                    // The same item objects are added to the new collection, so the submitted
                    // entries carry the merged parameters.
                    logEntries.Add(item);
                });

                // The busy indicator shown here is hidden only in the completion handler, so that
                // handler must be reached for the UI to leave the busy state.
                UIStateHelper.ShowBusy();
                WebUserAccountDirector.SubmitUserDataLogsAsync(accountId, logEntries, ClientSideLogger.AccountEmail, 3, WebUserAccountDirector_SubmitUserDataLogsCompleted, null);
            }
            else
            {
                
                // Records the missing-log case as an error-subtype click on the close operation,
                // so it appears in the client log.
                ClientSideLogger.Log(TargetOperation.Close, UserEventType.Click, TargetType.Button, SubType.Error, new NameValuePair { Name = "Commemt", Value = "RemoteSyncUserControlModel:UpdateLogs - GetLogs not available" });
                
            }

        }

        /// <summary>
        /// Runs when submission finishes and does not inspect the response: it hides the busy
        /// indicator, closes the popup and calls RaiseCompilationError whatever the outcome.
        /// </summary>
        protected void WebUserAccountDirector_SubmitUserDataLogsCompleted(ResponseData response)
        {
            UIStateHelper.HideBusy();
            IsPopupOpened = false;
            RaiseCompilationError();
        }

        #endregion

        #region IActivatedOperation methods
        /// <summary>
        /// Prepares the sync screen each time the operation is activated: records that sync is in
        /// progress, computes the remote-specific flags and texts, and hooks remote events.
        /// SetCarouselImages runs last, after EnableCorosel has been computed.
        /// </summary>
        public void Initialize()
        {
            // Initiate Sync Start
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(Calbelia.Harmony.Web.Library.Common.TargetOperation.Click_WorkFlow, Calbelia.Harmony.Web.Library.Common.UserEventType.Click, Calbelia.Harmony.Web.Library.Common.TargetType.Label, Calbelia.Harmony.Web.Library.Common.SubType.Click, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel:Initialize" }, new NameValuePair { Name = "comment", Value = "RemoteSyncUserControlModel --> WebURI.IS_WIFI_CONNECTED = " + Convert.ToString(GlobalState.GetValue<bool>("martiniWeb/WifiConnected")) });
            // Send Sync Start telemetry event
            RestPlatformCommunicator.SubmitSetupEvent("sync start", "sync", null);
            // Initiate Sync in global state for error page case 
            GlobalState.SetValue<bool>("/martiniWeb/SyncInProgress", true);


            // SyncId is written on both branches, so a value from an earlier run is replaced by
            // the active unit's Skin or by an empty string.
            if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null)
            {
                GlobalState.SetValue<string>("/martiniWeb/SyncId", RemoteCommunicator.ActiveUnit.Skin);
            }
            else
            {
                 GlobalState.SetValue<string>("/martiniWeb/SyncId", string.Empty);
            }

            // Templeton styling applies only to a 350 remote in the guided flow; it is recomputed
            // here instead of relying on an earlier RemoteImagePath read.
            if (GlobalState.IsActiveRemoteHarmony350() && IsGuidedFlow)
            {
                IsTempletonRemote = true;
            }
            else
            {
                IsTempletonRemote = false;
            }

            // The with-wifi case needs the upgrade flow, certificate support, the wifi flag and
            // Master mode. The without-wifi case needs the same flow and capability with wifi off,
            // and accepts mode 1 as well as Master.
            IsUpgradingHarmonyTouchWithWifi = GlobalState.IsTouchOrUltimateOneUpgradeFlow
                                               && GlobalState.Product.HasCapability(SupportedCapability.CertificateSupport)
                                               && GlobalState.GetValue<bool>("martiniWeb/WifiConnected")
                                               && GlobalState.ActiveRemote.Mode == (int)RemoteMode.Master;

            IsUpgradingHarmonyTouchWithoutWifi = GlobalState.IsTouchOrUltimateOneUpgradeFlow
                                                && GlobalState.Product.HasCapability(SupportedCapability.CertificateSupport)
                                               && !GlobalState.GetValue<bool>("martiniWeb/WifiConnected")
                                               && (GlobalState.ActiveRemote.Mode == 1 || GlobalState.ActiveRemote.Mode == (int)RemoteMode.Master);

            // True when either the with-wifi or the without-wifi case applies.
            IsUpgradingHarmonyTouchUnit = IsUpgradingHarmonyTouchWithoutWifi || IsUpgradingHarmonyTouchWithWifi;
            // Copies the update manager's readiness once; later changes in the manager are not
            // reflected here.
            RemoteReadyForUpdate = RemoteUpdateManager.IsReadyForUpdate;

            // The upgrade titles are used only for a Touch remote whose product has the upgraded
            // integrated hub flow; the hub-firmware flag then picks the hub upgrade title over the
            // remote one.
            if (GlobalState.Product != null
                && GlobalState.Product.HasCapability(SupportedCapability.UpgradedRemoteIntegratedHubFlow)
                && GlobalState.IsActiveRemoteHarmonyTouch())
            {
                // Check if hub firmware upgrade is required.
                if (GlobalState.GetValue<bool>("martiniWeb/HubFirmwareUpdateRequired"))
                {
                    Title = RemoteSyncUserControl.RemoteHubUpgradeTitle;
                }
                else
                {
                    Title = RemoteSyncUserControl.RemoteUpgradeTitle;
                }
            }
            else
            {
                Title = RemoteSyncUserControl.Title;
            }

            // Touch is checked first, so a remote matching both checks gets the Touch margin.
            // RemoteNotConnectedInfoMargin is set only in the 350 branch and keeps its earlier
            // value otherwise.
            if (GlobalState.IsActiveRemoteHarmonyTouch())
            {
                ProgressBarMargin = "0,-10,0,10";
            }
            else if (GlobalState.IsActiveRemoteHarmony350())
            {
                // Reads the guided flag straight from global state rather than from IsGuidedFlow.
                if (GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                {
                    ProgressBarMargin = "180, 20, 0, 10";
                    RemoteNotConnectedInfoMargin = "0, -25, 0, 10";
                }
                else
                {
                    ProgressBarMargin = "0, 20, 0, 10";
                    RemoteNotConnectedInfoMargin = "0, -10, 0, 10";
                }

            }
            else
            {
                ProgressBarMargin = "0,0,0,10";
            }

            // Description is set only for these configurations and otherwise keeps its previous
            // value.
            if (GlobalState.IsHarmonyUltimateConfiguration || GlobalState.IsHarmonyExtenderConfiguration || GlobalState.IsTouchOrUltimateOneUpgradeFlow)
            {

                Description = RemoteSyncUserControl.Description;
            }

            RemoteStatus = RemoteUpdateManager.RemoteStatus;
            CommError = false;
            // Certificate-capable products and the Ultimate configuration are both counted as
            // certificate remotes.
            IsSupportedCertificateRemote = GlobalState.Product.HasCapability(SupportedCapability.CertificateSupport) || GlobalState.IsHarmonyUltimateConfiguration;
            // Any of these flows counts as a first-remote flow, which skips the rating and
            // rotating-text setup below.
            IsFirstRemoteGuidedFlow = IsGuidedFlow || GlobalState.IsUpgradedRemoveHubFlow || GlobalState.IsUpgradedRemoveRemoteFlow || GlobalState.IsTouchOrUltimateOneUpgradeFlow;

            // The flag is only set to true here and is not reset for other remotes within this
            // method.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                HideReturnUserSyncTipsForTempleton = true;
            }

            // The carousel runs only in the guided flow and only while neither the Cancel nor the
            // Next command is disabled.
            EnableCorosel = IsGuidedFlow && CancelButtonState != GuidedFlowCommandState.Disabled && NextButtonState != GuidedFlowCommandState.Disabled;


            // Rating, rotating tips and the comment placeholder are prepared only for
            // returning-user flows.
            if (!IsFirstRemoteGuidedFlow)
            {
                PopulateRating();
                PopulateRotatingText();
                RatingComment = RemoteSyncUserControl.EnterTextHere;
            }

            // Remote events are hooked after all flags are set, so handlers that fire see the
            // values computed above.
            InitializeAndHookRemoteEvents();
            // Resets the hub-mode wifi error flag so a value left from an earlier sync error does
            // not carry over.
            GlobalState.SetValue("martiniWeb/IsHubModeSyncErrorConfigureWifiFlow", false);

            // Guided users and returning users get different internet-trouble help text.
            if (IsGuidedFlow)
            {
                TroubleReachingInternetContent = RemoteSyncUserControl.TroubleReachingInternetContent;
            }
            else
            {
                TroubleReachingInternetContent = RemoteSyncUserControl.TroubleReachingInternetContentReturningUser;
            }

            // Storing references for web telemetry device details            
            GlobalState.SetValue<IRemoteCommunicator>("/martiniweb/rcommreference", RemoteCommunicator);
            // Runs last, after EnableCorosel and the remote flags it may depend on have been set.
            SetCarouselImages();
        }
        #endregion
        #region Workflow specific Implementation

        /// <summary>
        /// Builds a new collection on each call, so repeated calls replace the five tips rather
        /// than adding more.
        /// </summary>
        private void PopulateRotatingText()
        {
            RotatingTextList = new ObservableCollection<string>();
            RotatingTextList.Add(RemoteSyncUserControl.RotatingText1);
            RotatingTextList.Add(RemoteSyncUserControl.RotatingText2);
            RotatingTextList.Add(RemoteSyncUserControl.RotatingText3);
            RotatingTextList.Add(RemoteSyncUserControl.RotatingText4);
            RotatingTextList.Add(RemoteSyncUserControl.RotatingText5);
        }
        /// <summary>
        /// Base Class Implementation
        /// </summary>
        protected override void StateListChanged()
        {
            // The base handler runs first; the values set afterwards override any it may have set.
            base.StateListChanged();
            StatusText = RemoteSyncUserControl.DontDisConnectText;

            // Pairs the Templeton flag with its margin so the two always change together here.
            if (GlobalState.IsActiveRemoteHarmony350() && IsGuidedFlow)
            {
                IsTempletonRemote = true;
                TempletonRemoteMargin = "180,25,10,-10";
            }
            else
            {
                IsTempletonRemote = false;
                TempletonRemoteMargin = "0,5,10,0";
            }

            //Set Status text for Ravenswood Sync
            if (GlobalState.IsActiveRemoteHarmony800() &&
                Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.Equals("en"))
            {
                StatusText = StatusText + " " +RemoteSyncUserControl.RavenswoodAddendum;
            } 
            // Marks the remote as connected and disables Cancel, which also stops EnableCorosel
            // from being true when Initialize computes it later.
            IsRemoteConnected = true;
            CancelButtonState = GuidedFlowCommandState.Disabled;
            // Caches the account, its remote ids and the impersonation flag in fields for later
            // use by this view model.
            m_Account = GetStateValue<Account>(Calbelia.Harmony.Web.Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/account");
            m_AccountRemoteIds = GetStateValue<System.Collections.ObjectModel.ObservableCollection<long>>(Calbelia.Harmony.Web.Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/account/remotes");
            IsImpersonated = GetStateValue<bool>(Calbelia.Harmony.Web.Library.WFM.Core.State.StateType.GlobalState, "IsImpersonated");

            // Compiling is enabled and downloading disabled at this point, so download must be
            // turned on somewhere else.
            EnableCompileEZSim = true;
            EnableDownloadEZSim = false;

        }


        #endregion

    }
}
