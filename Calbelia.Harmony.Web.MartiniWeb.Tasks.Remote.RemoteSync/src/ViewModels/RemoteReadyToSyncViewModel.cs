/*
 * Runs the page that checks whether a plugged remote or hub is ready to sync, then moves the
 * wizard on to the right next page. On activation, ResolveSyncNavigation either navigates straight
 * from a stored sync state or, through RemoteInitialize, waits for a unit whose skin, lock and
 * banish checks pass. An accepted unit goes through Initialize, then an optional sync-progress
 * config download, the remote-settings fetch, pairing validation over HBusCommunicator and a hub
 * firmware check. Async callbacks chain these steps. The callbacks share IsViewOpen, the
 * DeferredExecutionManager queue and the martiniWeb keys in GlobalState; the repair views clear
 * IsViewOpen and cancel deferred work so late replies stop. Deactivated removes the subscriptions
 * through RemoteDeInitialize.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using System.Windows.Resources;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.UnitProperties;
using Calbelia.Harmony.Web.Data.Web.UserAccountDirector;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Data.Access.Utils;
using System.Windows.Browser;
using System.Net;
using System.IO;
using Calbelia.Harmony.Web.Library.Models.HBus;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    /// <summary>
    /// The [Inject] properties below are filled by Ninject property injection. RemoteCommunicator
    /// must be set before activation, because RemoteInitialize, ValidatePairing and NavigateAway
    /// all dereference it.
    /// </summary>
    public class RemoteReadyToSyncViewModel : ViewModel
    {

        #region Members

        /// <summary>
        /// Source of the remote settings and of the global remote lookup; both calls pass a
        /// completion callback and a null state argument.
        /// </summary>
        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }
        /// <summary>
        /// Used only by the root button map fetch and save that set the yellow key's long-press
        /// action.
        /// </summary>
        [Inject]
        public IWebUserButtonMappingManager WebUserButtonMappingManager { get; set; }
        /// <summary>
        /// Live link to the attached unit. It supplies ActiveUnit, the lock and banish flags, Wi-Fi
        /// status and the plug events, and it is wrapped by HBusCommunicator and by each
        /// RemoteUpdateManager.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }
        /// <summary>
        /// Passed only into each RemoteUpdateManager built for a hub firmware check.
        /// </summary>
        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }

        /// <summary>
        /// Name of the remote setting whose first value, compared with "true" ignoring case,
        /// decides IsWiFiConfigured in GetRemoteSettingsCompleted.
        /// </summary>
        private const string IS_WIFI_ENABLED = "IsWiFiEnabled";

        /// <summary>
        /// Settings list from the last successful GetRemoteSettings reply; when it is null, the
        /// Wi-Fi lookup yields null and the flag becomes false.
        /// </summary>
        private ObservableCollection<RemoteSetting> m_RemoteSettings;

        /// <summary>
        /// Slot number passed to InitiateRFUnPairing by ClearJRFPairingFromHub.
        /// </summary>
        private int jrfSlotToUnpair;

        /// <summary>
        /// Slot number passed to InitiateRFUnPairing by ClearSpritePairingFromJRFHub.
        /// </summary>
        private int spriteSlotToUnpair;

        /// <summary>
        /// Firmware checker for the check in flight. Each check replaces it with a new instance,
        /// and OnFirmwareVersionCheckCompleted and RemoteDeInitialize detach from whatever instance
        /// the field holds at that moment.
        /// </summary>
        RemoteUpdateManager m_RemoteUpdateManger;

        /// <summary>
        /// Created lazily by the HBusCommunicator property. The unpairing methods read this field
        /// directly, so the property must have been read first, as ValidatePairing does.
        /// </summary>
        private HBusCommunicator m_HBusCommunicator;

        private bool m_IsRemoteConnected;

        private string m_SyncRemoteText;

        private string m_ConnectRemoteText;

        private string m_SyncStartText;

        private string m_HelpDocument;

        private string m_CancelConfirmationSubTitle1;

        private string m_CancelConfirmationSubTitle2;

        private bool m_IsUnsupportedPairingInJRFHubAlertPopupOpen;

        /// <summary>
        /// Key of the hard button edited in GetRootButtonMapForSurfaceCompleted. Both sides are
        /// lowered before comparing, so "yellow" or "YELLOW" in the map also match.
        /// </summary>
        private string m_yellowButtonKey = "Yellow";

        /// <summary>
        /// Long-press action name written to that button. A button that already carries a
        /// ButtonClientAction with this name, in any letter case, is left alone and nothing is
        /// saved.
        /// </summary>
        private string m_actionNameForSceneToggle = "DefaultSceneToggle";

        #endregion

        #region Properties

        /// <summary>
        /// Builds the HBusCommunicator over RemoteCommunicator on first read and reuses it
        /// afterwards. The handlers added in ValidatePairing and removed in the completion handler
        /// or in RemoteDeInitialize therefore all refer to one instance.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                if (m_HBusCommunicator == null)
                {
                    m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator);
                }
                return m_HBusCommunicator;
            }
        }

        /// <summary>
        /// Stored in GlobalState under martiniWeb/WifiConnected rather than in a field, so the
        /// value outlives this view model. RemoteCommunicator_GetWifiStatusCompleted writes the
        /// same key directly, and NavigateAway reads the flag to skip the firmware check.
        /// </summary>
        public bool IsWiFiConfigured
        {
            get { return GlobalState.GetValue<bool>("martiniWeb/WifiConnected"); }
            set { GlobalState.SetValue<bool>("martiniWeb/WifiConnected", value); }
        }

        /// <summary>
        /// Wrapper of the unit accepted by IsRemotePluggedAndReadyForSync; set to null again when
        /// the unit is unplugged.
        /// </summary>
        public IUnit Unit { get; private set; }

        /// <summary>
        /// Unlike the text properties below, this raises no PropertyChanged, so a binding sees a
        /// new value only when it reads the property again.
        /// </summary>
        public bool IsRemoteConnected
        {
            get { return m_IsRemoteConnected; }
            set { m_IsRemoteConnected = value; }
        }

        /// <summary>
        /// Each of these text properties raises PropertyChanged under its own name;
        /// RemoteInitialize fills them from the resource class according to product type.
        /// </summary>
        public string SyncRemoteText
        {
            get { return m_SyncRemoteText; }
            set
            {
                m_SyncRemoteText = value;
                RaisePropertyChanged("SyncRemoteText");
            }
        }

        public string ConnectRemoteText
        {
            get { return m_ConnectRemoteText; }
            set
            {
                m_ConnectRemoteText = value;
                RaisePropertyChanged("ConnectRemoteText");
            }
        }

        public string SyncStartText
        {
            get { return m_SyncStartText; }
            set
            {
                m_SyncStartText = value;
                RaisePropertyChanged("SyncStartText");
            }
        }

        public string HelpDocument
        {
            get { return m_HelpDocument; }
            set
            {
                m_HelpDocument = value;
                RaisePropertyChanged("HelpDocument");
            }
        }

        public string CancelConfirmationSubTitle1
        {
            get { return m_CancelConfirmationSubTitle1; }
            set
            {
                m_CancelConfirmationSubTitle1 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }

        public string CancelConfirmationSubTitle2
        {
            get { return m_CancelConfirmationSubTitle2; }
            set
            {
                m_CancelConfirmationSubTitle2 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle2");
            }
        }

        /// <summary>
        /// Controls the unsupported-pairing alert. The JRF unpair handler always sets it to false;
        /// the sprite handler does so only when the reply code is 200.
        /// </summary>
        public bool IsUnsupportedPairingInJRFHubAlertPopupOpen
        {
            get { return m_IsUnsupportedPairingInJRFHubAlertPopupOpen; }
            set
            {
                m_IsUnsupportedPairingInJRFHubAlertPopupOpen = value;
                RaisePropertyChanged("IsUnsupportedPairingInJRFHubAlertPopupOpen");
            }
        }

        /// <summary>
        /// Read-only text taken straight from the resource class, so it needs no change
        /// notification.
        /// </summary>
        public string UnsupportedPairingInJRFHubAlertPopupText2
        {
            get { return Tasks_Remote_RemoteSync_RemoteReadyToSyncView.UnsupportedPairingInJRFHubAlertPopupText2; }
        }

        /// <summary>
        /// Read from global state on every access, using the key with a leading slash; nothing in
        /// this class writes it.
        /// </summary>
        public bool IsGuidedFlow
        {
            get { return GetStateValue<bool>(StateType.GlobalState, "/martiniWeb/isGuided"); }
        }

        #endregion

        #region Member Events

        /// <summary>
        /// Raised by RaiseDesktopServicesError with the error description wrapped in the library's
        /// EventArgs.
        /// </summary>
        public event EventHandler<Library.Common.EventArgs<DsErrorDescription>> OnDesktopServicesError;

        #endregion

        #region Private members

        /// <summary>
        /// Entry into the readiness checks once a unit is accepted. IsRemotePluggedAndReadyForSync
        /// calls it directly; for pro units the global remote lookup callback calls it on the
        /// dispatcher.
        /// </summary>
        private void NavigateToRemoteSyncView()
        {
            Initialize();
        }

        /// <summary>
        /// Picks one of three paths by product. A touch-plus product needs the sync progress config
        /// in GlobalState before settings are fetched: if the config is empty, the download runs
        /// first and its callback calls GetRemoteSettings; otherwise settings are fetched at once.
        /// A PimentoDataMapping product skips settings and pairing, marks Wi-Fi configured and
        /// moves on. Every other product goes to NavigateAway, which may still run a firmware
        /// check.
        /// </summary>
        private void Initialize()
        {
            ClientSideLogger.Log(TargetOperation.InitializeController,
                                 UserEventType.Information,
                                 TargetType.RemoteSyncTask,
                                 SubType.OperationStart,
                                 new NameValuePair
                                     {
                                         Name = "Comment",
                                         Value = "RemoteReadyToSyncViewModel:NavigateToRemoteSyncView"
                                     });

            if (GlobalState.IsHarmonyTouchPlus())
            {
                if (string.IsNullOrEmpty(GlobalState.GetValue<string>("martiniWeb/SyncProgressConfig")))
                {
                    DownloadSyncProgressConfig();
                }
                else
                {
                    // The logged flag is always False here, since this branch runs only when the
                    // stored config is non-empty.
                    ClientSideLogger.Log(TargetOperation.DownloadFile,
                                         UserEventType.Information,
                                         TargetType.RemoteSyncTask,
                                         SubType.InvalidInput,
                                         new NameValuePair
                                             {
                                                 Name = "Comment",
                                                 Value = "WebURI.SyncProgressConfig - Is Null ? - " + string.IsNullOrEmpty(GlobalState.GetValue<string>("martiniWeb/SyncProgressConfig"))
                                             });
                    GetRemoteSettings();
                }
            } 
            else if (GlobalState.Product.HasCapability(SupportedCapability.PimentoDataMapping, false))
            {
                // Written before Navigate so the next page already reads the stored flag as true.
                IsWiFiConfigured = true;
                Navigate("next");
            }
            else
            {
                NavigateAway();
            }

        }

        /// <summary>
        /// Condition polled for the deferred pairing validation. It is the same idle test
        /// ValidatePairing applies, plus IsViewOpen, so it becomes false once the page has been
        /// left or sent to a repair view.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return RemoteCommunicator.ActiveUnit != null &&
                   !RemoteCommunicator.Operating &&
                   !RemoteCommunicator.HasLiveSubscribers() &&
                   IsViewOpen;
        }

        /// <summary>
        /// Asks the hub to validate its pairing info only when the communicator is idle: a unit is
        /// active, no operation is running and nothing else is subscribed. Otherwise the same call
        /// goes to DeferredExecutionManager with CanExecuteDeferredAction as its condition. The
        /// completion handler is attached just before each call and removes itself, so each
        /// subscription serves one reply.
        /// </summary>
        private void ValidatePairing()
        {
            if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating &&
                    !RemoteCommunicator.HasLiveSubscribers())
            {
                ClientSideLogger.Log(TargetOperation.GUIComponentAction, UserEventType.Information, TargetType.TaskController, 
                        SubType.OperationStart,
                        new NameValuePair()
                        {
                            Name = "comment",
                            Value = "RemoteReadyToSyncViewModel : ValidatePairing"
                        });

                // Subscribing before the call means a reply raised during ValidatePairingInfo
                // itself still reaches the handler.
                HBusCommunicator.OnValidatePairingInfoCompleted += OnValidatePairingInfoCompleted;
                HBusCommunicator.ValidatePairingInfo();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.GUIComponentAction, UserEventType.Information, TargetType.TaskController,
                        SubType.OperationStart,
                        new NameValuePair()
                        {
                            Name = "comment",
                            Value = "RemoteReadyToSyncViewModel : ValidatePairing deferred execution"
                        });
                // The queued action repeats the direct branch above and starts only when
                // CanExecuteDeferredAction allows it; the final argument 2 is passed to the
                // manager as it stands.
                DeferredExecutionManager.Execute(() =>
                {
                    ClientSideLogger.Log(TargetOperation.GUIComponentAction, UserEventType.Information, TargetType.TaskController,
                            SubType.OperationStart,
                            new NameValuePair()
                            {
                                Name = "comment",
                                Value = "RemoteReadyToSyncViewModel: ValidatePairing"
                            });

                    HBusCommunicator.OnValidatePairingInfoCompleted += OnValidatePairingInfoCompleted;
                    HBusCommunicator.ValidatePairingInfo();
                },
                 () => { return CanExecuteDeferredAction(); },
                 2
                );
            }
        }

        /// <summary>
        /// Detaches first, so repeated ValidatePairing calls do not leave extra handlers that would
        /// process later replies twice.
        /// </summary>
        private void OnValidatePairingInfoCompleted(object sender, JsonPostResponseEventArgs e)
        {
            HBusCommunicator.OnValidatePairingInfoCompleted -= OnValidatePairingInfoCompleted;
            ClientSideLogger.Log(TargetOperation.GUIComponentAction, UserEventType.Information, TargetType.TaskController,
                    SubType.OperationStart,
                    new NameValuePair()
                    {
                        Name = "comment",
                        Value = "RemoteReadyToSyncViewModel : OnValidatePairingInfoCompleted"
                    });

            // Replies that arrive after the page closed are ignored. Otherwise any queued
            // validation is cancelled, since this reply already settles the check.
            if(IsViewOpen)
            {
                DeferredExecutionManager.CancelAllDeferredActions();

                if (e.IsSuccess)
                {
                    ClientSideLogger.Log(TargetOperation.GUIComponentAction, UserEventType.Information, TargetType.TaskController,
                            SubType.OperationStart,
                            new NameValuePair()
                            {
                                Name = "comment",
                                Value = "RemoteReadyToSyncViewModel : Succesfully validated pairing info"
                            });

                    // A MULTIPLE_PAIRING code from the product whose identifier equals this
                    // literal adds only a log line; both branches continue with NavigateAway.
                    if (e.ErrorCode == HBusErrorCodes.MULTIPLE_PAIRING &&
                               GlobalState.Product.ProductIdentifier.Equals("97.100"))
                    {
                        ClientSideLogger.Log(TargetOperation.GUIComponentAction, UserEventType.Information, TargetType.TaskController,
                                SubType.OperationStart,
                                new NameValuePair()
                                {
                                    Name = "comment",
                                    Value = "RemoteReadyToSyncViewModel : Multiple pairing found in JRF hub"
                                });
                        NavigateAway();
                    }
                    else
                    {
                        NavigateAway();
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.GUIComponentAction, UserEventType.Information, TargetType.TaskController,
                            SubType.OperationStart,
                            new NameValuePair()
                            {
                                Name = "comment",
                                Value = "RemoteReadyToSyncViewModel : Validate Pairing Info Failed..!!"
                            });
                    // Invalid or missing pairing with a unit still attached goes to the no-pairing
                    // repair view. Any other failure, including a unit that has gone, goes to the
                    // connect remote and hub view; both views set the repair-flow flag.
                    if((e.ErrorCode == HBusErrorCodes.INVALID_PAIRING || e.ErrorCode == HBusErrorCodes.NO_PAIRING) && RemoteCommunicator.ActiveUnit != null)
                    {
                        NavigateToNoPariringInfoView();
                    }
                    else
                    {
                        NavigateToConnectRemoteAndHubView();
                    }
                }
            }
        }

        /// <summary>
        /// Starts unpairing the slot in jrfSlotToUnpair with the literal code shown. It runs on the
        /// UI dispatcher with the busy indicator showing, and the completion handler hides it.
        /// </summary>
        public void ClearJRFPairingFromHub()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.ShowBusy();
                m_HBusCommunicator.OnInitiateRFUnPairingCompleted += hBusCommunicator_OnJuniperUnpairFromHubCompleted;
                m_HBusCommunicator.InitiateRFUnPairing(jrfSlotToUnpair, "99");
            });
        }

        /// <summary>
        /// Detaches itself, then closes the alert and goes to the no-pairing view. The reply's
        /// contents are not examined: the success message is logged and navigation happens for any
        /// result.
        /// </summary>
        void hBusCommunicator_OnJuniperUnpairFromHubCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            m_HBusCommunicator.OnInitiateRFUnPairingCompleted -= hBusCommunicator_OnJuniperUnpairFromHubCompleted;
            ClientSideLogger.Log(TargetOperation.FactoryClear,
                                 UserEventType.Information,
                                 TargetType.Undefined,
                                 SubType.OperationStart,
                                 new NameValuePair
                                 {
                                     Name = "comment",
                                     Value =
                                         "RemoteReadyToSyncViewModel : hBusCommunicator_OnJuniperUnpairFromHubCompleted - Juniper RF remote successfully unpaired from the hub"
                                 });

            UIStateHelper.HideBusy();
            // Drops any queued pairing validation before the page moves to the repair view.
            DeferredExecutionManager.CancelAllDeferredActions();
            IsUnsupportedPairingInJRFHubAlertPopupOpen = false;
            NavigateToNoPariringInfoView();
        }

        /// <summary>
        /// Same pattern as ClearJRFPairingFromHub, but for the slot in spriteSlotToUnpair and the
        /// other code literal, with its own completion handler.
        /// </summary>
        public void ClearSpritePairingFromJRFHub()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.ShowBusy();
                m_HBusCommunicator.OnInitiateRFUnPairingCompleted += hBusCommunicator_OnSpriteUnPairingFromJRFHubCompleted;
                m_HBusCommunicator.InitiateRFUnPairing(spriteSlotToUnpair, "98");
            });
        }

        void hBusCommunicator_OnSpriteUnPairingFromJRFHubCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            m_HBusCommunicator.OnInitiateRFUnPairingCompleted -= hBusCommunicator_OnSpriteUnPairingFromJRFHubCompleted;
            // Only a reply code of 200 closes the alert and continues through NavigateAway. Any
            // other code just hides busy and leaves the alert open.
            if(e.ErrorCode == 200)
            {
                ClientSideLogger.Log(TargetOperation.FactoryClear,
                                UserEventType.Information,
                                TargetType.Undefined,
                                SubType.OperationStart,
                                new NameValuePair
                                {
                                    Name = "comment",
                                    Value =
                                        "RemoteReadyToSyncViewModel : hBusCommunicator_OnSpriteUnPairingFromJRFHubCompleted - Sprite pairing successfully removed from JRF hub"
                                });
                UIStateHelper.HideBusy();
                IsUnsupportedPairingInJRFHubAlertPopupOpen = false;
                NavigateAway();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.FactoryClear,
                                UserEventType.Information,
                                TargetType.Undefined,
                                SubType.OperationStart,
                                new NameValuePair
                                {
                                    Name = "comment",
                                    Value =
                                        "RemoteReadyToSyncViewModel : hBusCommunicator_OnSpriteUnPairingFromJRFHubCompleted - Unpairing sprite from JRF hub Failed..!!!"
                                });
                UIStateHelper.HideBusy();
            }

        }

        /// <summary>
        /// Last step before leaving the page. A remote in Master mode, or one with Wi-Fi
        /// configured, hides busy and goes to next. Otherwise, if a unit is attached, a hub
        /// firmware check runs and OnFirmwareVersionCheckCompleted picks the route. With no unit,
        /// busy is hidden and the page stays put. Example: mode not Master, IsWiFiConfigured false
        /// and ActiveUnit set lead to CheckHubFirmwareUpdate.
        /// </summary>
        private void NavigateAway()
        {
            if (GlobalState.ActiveRemote.Mode == (int)RemoteMode.Master || IsWiFiConfigured)
            {
                UIStateHelper.HideBusy();
                Navigate("next");
            }
            else
            {
                if(RemoteCommunicator.ActiveUnit != null)
                {
                    // A fresh manager is built for every check; the field is what the completion
                    // handler and RemoteDeInitialize detach from.
                    m_RemoteUpdateManger = new RemoteUpdateManager(RemoteCommunicator, null, WebRemoteManager);
                    m_RemoteUpdateManger.OnFirmwareVersionCheckCompleted += OnFirmwareVersionCheckCompleted;
                    m_RemoteUpdateManger.CheckHubFirmwareUpdate();
                }
                else {
                    ClientSideLogger.Log(TargetOperation.GUIComponentPopupOpen, UserEventType.Information, TargetType.RemoteSyncTask, 
                        SubType.InvalidInput, new NameValuePair()
                        {
                            Name = "Comment",
                            Value = "RemoteReadyToSyncViewModel:ActiveUnit is null"
                        });
                    UIStateHelper.HideBusy();
                }
            }
        }

        /// <summary>
        /// Runs on the UI dispatcher and shows busy. The account and active remote ids select which
        /// settings are fetched, and the reply arrives in GetRemoteSettingsCompleted.
        /// </summary>
        void GetRemoteSettings()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.ShowBusy();

                ClientSideLogger.Log(TargetOperation.GetRemoteSettings,
                                 UserEventType.Information,
                                 TargetType.DesktopServicesRest,
                                 SubType.OperationStart,
                                 new NameValuePair
                                 {
                                     Name = "comment",
                                     Value = "RemoteReadyToSyncViewModel: GetRemoteSettings"
                                 });

                UserAccountDirector.GetRemoteSettingsAsync(GlobalState.Account.Id, GlobalState.ActiveRemote.Id,
                                                           GetRemoteSettingsCompleted, null);
            });
        }

        /// <summary>
        /// Error and cancellation each hide busy and then throw ArgumentNullException from the
        /// callback, so neither reaches ValidatePairing. On success the Wi-Fi flag is derived from
        /// the settings and pairing validation follows. Busy is hidden here only when Wi-Fi is
        /// enabled; otherwise it stays up into the pairing step.
        /// </summary>
        protected void GetRemoteSettingsCompleted(RemoteSettings remoteSettings, ResponseData result)
        {
            if (result.Error != null)
            {
                ClientSideLogger.Log(TargetOperation.GetRemoteSettings,
                                     UserEventType.Information,
                                     TargetType.DesktopServicesRest,
                                     SubType.InvalidInput,
                                     new NameValuePair
                                         {
                                             Name = "comment",
                                             Value = "RemoteReadyToSyncViewModel: GetRemoteSettings operation failed !"
                                         });
                UIStateHelper.HideBusy();
                throw new ArgumentNullException("RemoteReadyToSyncViewModel : remoteSettings cannot be null");
            }
            if (result.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.GetRemoteSettings,
                                     UserEventType.Information,
                                     TargetType.DesktopServicesRest,
                                     SubType.InvalidInput,
                                     new NameValuePair
                                         {
                                             Name = "comment",
                                             Value = "RemoteReadyToSyncViewModel: GetRemoteSettings operation is cancelled"
                                         });
                UIStateHelper.HideBusy();
                throw new ArgumentNullException("RemoteReadyToSyncViewModel : GetRemoteSettings operation is cancelled");
            }

            ClientSideLogger.Log(TargetOperation.GetRemoteSettings,
                                 UserEventType.Information,
                                 TargetType.DesktopServicesRest,
                                 SubType.InvalidInput,
                                 new NameValuePair
                                     {
                                         Name = "comment",
                                         Value = "RemoteReadyToSyncViewModel: GetRemoteSettings Completed"
                                     });
            m_RemoteSettings = remoteSettings.Settings;
            var wifiSetting = m_RemoteSettings != null ? m_RemoteSettings.FirstOrDefault(r => r.Name == IS_WIFI_ENABLED) : null;
            // Only the first value counts. Example: values ["True"] give true; ["false", "true"],
            // an empty list, null values or a missing setting give false.
            if (wifiSetting != null && wifiSetting.Values != null && string.Equals(wifiSetting.Values.FirstOrDefault(), "true", StringComparison.OrdinalIgnoreCase))
            {
                IsWiFiConfigured = true;
                UIStateHelper.HideBusy();
            }
            else
            {
                IsWiFiConfigured = false;
            }

            // Runs whichever way the Wi-Fi flag came out; NavigateAway later reads the flag to
            // choose between going on at once and running the firmware check.
            ValidatePairing();
        }

        /// <summary>
        /// Shows busy and subscribes before asking the communicator for the network status; the
        /// handler removes itself when the reply comes.
        /// </summary>
        void BeginGetWifiNetworkStatus()
        {
            UIStateHelper.ShowBusy();
            RemoteCommunicator.GetWifiStatusCompleted += RemoteCommunicator_GetWifiStatusCompleted;
            RemoteCommunicator.BeginGetWifiNetworkStatus();
        }
        /// <summary>
        /// Detaches first so the subscription serves one reply, and returns if the page has been
        /// left. A connected network, or an open network that is merely disconnected, counts as
        /// Wi-Fi ready: the shared flag is set and the page moves on. Anything else, including a
        /// null network, falls back to the hub firmware check.
        /// </summary>
        void RemoteCommunicator_GetWifiStatusCompleted(object sender, GetWifiStatusCompletedEventArgs e)
        {
            RemoteCommunicator.GetWifiStatusCompleted -= RemoteCommunicator_GetWifiStatusCompleted;
            if (!IsViewOpen)
            {
                return;
            }

            ClientSideLogger.Log(TargetOperation.GetWifiStatus,
                                 UserEventType.Information,
                                 TargetType.RemoteSyncTask,
                                 SubType.InvalidInput,
                                 new NameValuePair
                                     {
                                         Name = "Comment",
                                         Value = "RemoteReadyToSyncViewModel:RemoteCommunicator_GetWifiStatusCompleted"
                                     });
            if (IsWiFiConnected(e) || IsSelectedNetworkOpen(e))
            {
                GlobalState.SetValue<bool>("martiniWeb/WifiConnected", true);
                UIStateHelper.HideBusy();
                Navigate("next");
            }
            else
            {
                m_RemoteUpdateManger = new RemoteUpdateManager(RemoteCommunicator, null, WebRemoteManager);
                m_RemoteUpdateManger.OnFirmwareVersionCheckCompleted += OnFirmwareVersionCheckCompleted;
                m_RemoteUpdateManger.CheckHubFirmwareUpdate();
            }
        }

        /// <summary>
        /// True only for a non-null network whose status is connected.
        /// </summary>
        private static bool IsWiFiConnected(GetWifiStatusCompletedEventArgs e)
        {
            return e.WifiNetwork != null && e.WifiNetwork.ConnectionStatus == ConnectionStatus.connected;
        }

        /// <summary>
        /// True only for a disconnected network with SecurityType Open. A null network, a secured
        /// network or any other status gives false.
        /// </summary>
        private bool IsSelectedNetworkOpen(GetWifiStatusCompletedEventArgs e)
        {
            if(e.WifiNetwork == null)
            {
                return false;
            }

            if(e.WifiNetwork.ConnectionStatus == ConnectionStatus.disconnected && 
                        e.WifiNetwork.SecurityType == SecurityType.Open)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Detaches from the current manager before anything else. If the page is closed, the reply
        /// is dropped without hiding busy. A code of 200 continues on the dispatcher; any other
        /// code goes to the connect remote and hub repair view.
        /// </summary>
        private void OnFirmwareVersionCheckCompleted(object sender, FirmwareEventArgs args)
        {
            m_RemoteUpdateManger.OnFirmwareVersionCheckCompleted -= OnFirmwareVersionCheckCompleted;
            ClientSideLogger.Log(TargetOperation.FirmwareVersionCheck,
                                 UserEventType.Information,
                                 TargetType.RemoteSyncTask,
                                 SubType.InvalidInput,
                                 new NameValuePair
                                     {
                                         Name = "Comment",
                                         Value = "RemoteReadyToSyncViewModel:OnFirmwareVersionCheckCompleted"
                                     });
            if (!IsViewOpen)
            {
                return;
            }
            if (args.ErrorCode == 200)
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    // The flag is written only when an update is required, so a true left by an
                    // earlier check stays true after a later check reports none.
                    if(args.FirmwareUpdateRequired)
                    {
                        GlobalState.SetValue<bool>("martiniWeb/HubFirmwareUpdateRequired", args.FirmwareUpdateRequired);
                    }
                    UIStateHelper.HideBusy();
                    Navigate("next");
                });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.FirmwareVersionCheck,
                                 UserEventType.Information,
                                 TargetType.RemoteSyncTask,
                                 SubType.InvalidInput,
                                 new NameValuePair
                                     {
                                         Name = "Comment",
                                         Value = "RemoteReadyToSyncViewModel:OnFirmwareVersionCheckCompleted Failed"
                                     });
                NavigateToConnectRemoteAndHubView();
            }

        }

        /// <summary>
        /// Fetches the sync progress percentage file from the asset path. A fresh Guid in the query
        /// string makes each request URL distinct, so a cached response to an earlier request
        /// cannot answer it. The reply is handled in webClient_DownloadStringCompleted.
        /// </summary>
        private void DownloadSyncProgressConfig()
        {
            ClientSideLogger.Log(TargetOperation.DownloadFile,
                                 UserEventType.Information,
                                 TargetType.RemoteSyncTask,
                                 SubType.OperationStart,
                                 new NameValuePair
                                     {
                                         Name = "Comment",
                                         Value = "RemoteReadyToSyncViewModel:DownloadSyncProgressConfig"
                                     });

            WebClient webClient = new System.Net.WebClient();
            webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(webClient_DownloadStringCompleted);

            webClient.DownloadStringAsync(new Uri(string.Format("{0}JSON/JRFSyncProgressPercentage.txt?guid={1}", GlobalState.GetValue<string>("/martiniWeb/assetPath"), Guid.NewGuid().ToString())));
        }

        /// <summary>
        /// Always ends on the dispatcher by hiding busy and fetching remote settings, so a failed
        /// download does not stop the flow. An empty body, or an exception while storing, falls
        /// back to the serialized defaults. A download error is only logged and leaves the config
        /// empty, so the next Initialize downloads again.
        /// </summary>
        void webClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.DownloadFile,
                                UserEventType.Information,
                                TargetType.RemoteSyncTask,
                                SubType.InvalidInput,
                                new NameValuePair
                                {
                                    Name = "Comment",
                                    Value = "RemoteReadyToSyncViewModel:OnSyncProgressConfigDownloadCompleted"
                                });

            SmartDispatcher.BeginInvoke(() =>
            {
                try
                {
                    if (e.Error == null)
                    {
                        if(string.IsNullOrEmpty(e.Result))
                        {
                            // The default object is serialized with DownloadContentPercentage
                            // passed in the known-type list.
                            GlobalState.SetValue<string>("martiniWeb/SyncProgressConfig", JSONParser.ObjectToJson(DefaultDownloadContentPercentageProvider.DefaultDownloadContentPercentage, new List<Type>(){typeof(DownloadContentPercentage)}));
                        }
                        else
                        {
                            GlobalState.SetValue<string>("martiniWeb/SyncProgressConfig", e.Result);
                        }
                        ClientSideLogger.Log(TargetOperation.DownloadFile,
                                                UserEventType.Information,
                                                TargetType.RemoteSyncTask,
                                                SubType.InvalidInput,
                                                new NameValuePair
                                                {
                                                    Name = "log",
                                                    Value = "WebURI.SyncProgressConfig - Is Null ? - " + string.IsNullOrEmpty(GlobalState.GetValue<string>("martiniWeb/SyncProgressConfig"))
                                                });
                    }
                    else
                    {
                        ClientSideLogger.Log(TargetOperation.DownloadFile,
                                                UserEventType.Information,
                                                TargetType.RemoteSyncTask,
                                                SubType.InvalidInput,
                                                new NameValuePair
                                                {
                                                    Name = "Comment",
                                                    Value = "RemoteReadyToSyncViewModel:Failed - OnSyncProgressConfigDownloadCompleted"
                                                },
                                                new NameValuePair
                                                {
                                                    Name = "Exception Message",
                                                    Value = e.Error.Message
                                                },
                                                new NameValuePair
                                                {
                                                    Name = "Exception Stacktrace",
                                                    Value = e.Error.StackTrace
                                                });
                    }
                }
                catch (Exception ex)
                {
                    ClientSideLogger.Log(TargetOperation.DownloadFile,
                                                UserEventType.Information,
                                                TargetType.RemoteSyncTask,
                                                SubType.InvalidInput,
                                                new NameValuePair
                                                {
                                                    Name = "Comment",
                                                    Value = "RemoteReadyToSyncViewModel:Failed - OnSyncProgressConfigDownloadCompleted"
                                                },
                                                new NameValuePair
                                                {
                                                    Name = "Exception Message",
                                                    Value = ex.Message
                                                },
                                                new NameValuePair
                                                {
                                                    Name = "Exception Stacktrace",
                                                    Value = ex.StackTrace
                                                });

                    // The catch stores the same serialized defaults as the empty-body case, so any
                    // exception here still leaves a usable config behind.
                    GlobalState.SetValue<string>("martiniWeb/SyncProgressConfig", JSONParser.ObjectToJson(DefaultDownloadContentPercentageProvider.DefaultDownloadContentPercentage, new List<Type>(){typeof(DownloadContentPercentage)}));
                }

                UIStateHelper.HideBusy();
                GetRemoteSettings();
            });
        }

        /// <summary>
        /// Completion for a WebRequest that was begun with the request itself as its async state.
        /// It ends the request and reads the whole body, then on the dispatcher stores the body as
        /// the config and continues with GetRemoteSettings. Unlike the WebClient path, it has no
        /// default for an empty body and no catch around EndGetResponse.
        /// </summary>
        public void OnSyncProgressConfigDownloadCompleted(IAsyncResult asyncResult)
        {
            ClientSideLogger.Log(TargetOperation.DownloadFile,
                                 UserEventType.Information,
                                 TargetType.RemoteSyncTask,
                                 SubType.InvalidInput,
                                 new NameValuePair
                                     {
                                         Name = "Comment",
                                         Value = "RemoteReadyToSyncViewModel:OnSyncProgressConfigDownloadCompleted"
                                     });

            var request = asyncResult.AsyncState as WebRequest;
            var webResponse = request.EndGetResponse(asyncResult);
            var streamReader = new StreamReader(webResponse.GetResponseStream());
            string configData = streamReader.ReadToEnd();
            SmartDispatcher.BeginInvoke(() =>
            {
                GlobalState.SetValue<string>("martiniWeb/SyncProgressConfig", configData);

                ClientSideLogger.Log(TargetOperation.DownloadFile,
                                        UserEventType.Information,
                                        TargetType.RemoteSyncTask,
                                        SubType.InvalidInput,
                                        new NameValuePair
                                        {
                                            Name = "log",
                                            Value = "WebURI.SyncProgressConfig - Is Null ? - " + string.IsNullOrEmpty(GlobalState.GetValue<string>("martiniWeb/SyncProgressConfig"))
                                        });

                UIStateHelper.HideBusy();
                GetRemoteSettings();
            });
        }

        /// <summary>
        /// Leaves for the no-pairing view on the dispatcher. Clearing IsViewOpen makes late
        /// callbacks return early and turns the deferred condition false; the shared
        /// IsSyncRepairFlow flag is set to true before navigating.
        /// </summary>
        private void NavigateToNoPariringInfoView()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();
                this.IsViewOpen = false; 

                DeferredExecutionManager.CancelAllDeferredActions();

                GlobalState.SetValue<bool>("martiniWeb/IsSyncRepairFlow", true);
                ClientSideLogger.Log(TargetOperation.FactoryClear,
                                     UserEventType.Information,
                                     TargetType.RemoteSyncTask,
                                     SubType.NavigateAway,
                                     new NameValuePair
                                         {
                                             Name = "Comment",
                                             Value =
                                                 "RemoteReadyToSyncViewModel:NavigateToNoPariringInfoView - WebURI.IsSyncRepairFlow = True"
                                         });
                Navigate("noPair");
            });

            
        }

        /// <summary>
        /// Same steps as NavigateToNoPariringInfoView, but ends with the connectRemoteAndHub
        /// transition.
        /// </summary>
        private void NavigateToConnectRemoteAndHubView()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();
                this.IsViewOpen = false; 

                DeferredExecutionManager.CancelAllDeferredActions();

                GlobalState.SetValue<bool>("martiniWeb/IsSyncRepairFlow", true);
                ClientSideLogger.Log(TargetOperation.FactoryClear,
                                     UserEventType.Information,
                                     TargetType.RemoteSyncTask,
                                     SubType.NavigateAway,
                                     new NameValuePair
                                         {
                                             Name = "Comment",
                                             Value =
                                                 "RemoteReadyToSyncViewModel:NavigateToConnectRemoteAndHubView - WebURI.IsSyncRepairFlow = True"
                                         });
                Navigate("connectRemoteAndHub");
            });
        }
            
        #endregion

        #region Commands

        /// <summary>
        /// Cancelling logs the user out through a new SharedEvents instance rather than navigating
        /// within the task.
        /// </summary>
        public void HandleCancelAction()
        {
            Library.Common.Controls.SharedEvents sharedEvent = new Library.Common.Controls.SharedEvents();
            sharedEvent.logout();
        }

        /// <summary>
        /// Clears IsViewOpen first so pending callbacks stop, then picks the back target from the
        /// first test that matches. Order matters, since later tests run only when earlier ones
        /// fail. Example: a Molson remote with the Macros capability and at least one activity goes
        /// to previousmolson; without activities it goes to previous. A null ActiveRemote, or a
        /// remote that matches none of the tests, cancels.
        /// </summary>
        public void HandleBackButtonClicked()
        {
            IsViewOpen = false;
            if (GlobalState.ActiveRemote != null)
            {
                if (GlobalState.IsActiveRemoteHarmony300() || GlobalState.IsActiveRemoteHarmony200())
                {
                    Navigate("preprevious");
                }
                else if (GlobalState.IsActiveRemoteMolson() && GlobalState.Product.HasCapability(SupportedCapability.Macros, false) && GlobalState.Account.Activities.Count > 0)
                {
                    Navigate("previousmolson");
                }
                else if(GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteHarmony800() || GlobalState.IsActiveRemoteHarmonyOne())
                {
                    Navigate("previous");
                }
                else if(GlobalState.IsActiveRemoteHarmonyTouch())
                { 
                    Navigate("previous"); 
                }
				else if(GlobalState.IsActiveRemoteHarmonySmartControl())
                {
                    if(GlobalState.GetValue<bool>("ActivityModeMap"))
                    {
                        Navigate("previous");
                    }
                    else
                    {
                        Navigate("previous");
                    }
                }
                else if(GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
                {
                    // Reached only when the active remote matched none of the type tests above and
                    // the upgrade flag is set.
                    Navigate("activitymapping");
                }
                else if(GlobalState.IsActiveRemoteHarmony350())
                {
                    // With activities the user returns to the previous page; otherwise the target
                    // depends on whether the account has valid devices.
                    if(GlobalState.Account.Activities.Count > 0)
                    {
                        Navigate("previous"); 
                    }
                    else if(GlobalState.IsValidAccountDevices())
                    {
                        Navigate("FavTempleton");
                    }
                    else
                    { 
                        Navigate("DeviceModeMapView"); 
                    }
                }
                else
                {
                    Navigate("cancel");
                }
            }
            else
            {
                Navigate("cancel");
            }
        }

        #endregion

        #region Command Handlers
        /// <summary>
        /// Sets the view texts for the product type, then listens for unplug and initialization
        /// events and checks the unit that is already attached. PimentoDataMapping products get the
        /// hub texts. The 350 remote sets only its own help document and keeps whatever texts were
        /// already set.
        /// </summary>
        public void RemoteInitialize()
        {
            ClientSideLogger.Log(TargetOperation.GUIComponentPopupOpen,
                                 UserEventType.Information,
                                 TargetType.RemoteSyncTask,
                                 SubType.OperationStart,
                                 new NameValuePair
                                     {
                                         Name = "Comment",
                                         Value = "RemoteReadyToSyncViewModel:RemoteInitialize"
                                     });

            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.PimentoDataMapping, false))
            {
                SyncRemoteText = Tasks_Remote_RemoteSync_RemoteReadyToSyncView.SyncHub;
                ConnectRemoteText = Tasks_Remote_RemoteSync_RemoteReadyToSyncView.ConnectHub;
                SyncStartText = Tasks_Remote_RemoteSync_RemoteReadyToSyncView.SyncStartForHub;
                HelpDocument = Tasks_Remote_RemoteSync_RemoteReadyToSyncView.HelpDocumentForPimento;
            }
            else if (GlobalState.IsActiveRemoteHarmony350())
            {
                HelpDocument = Tasks_Remote_RemoteSync_RemoteReadyToSyncView.HelpDocumentForTempleton;
            }
            else
            {
                SyncRemoteText = Tasks_Remote_RemoteSync_RemoteReadyToSyncView.SyncRemote;
                ConnectRemoteText = Tasks_Remote_RemoteSync_RemoteReadyToSyncView.ConnectRemote;
                SyncStartText = Tasks_Remote_RemoteSync_RemoteReadyToSyncView.SyncStart;
                HelpDocument = Tasks_Remote_RemoteSync_RemoteReadyToSyncView.HelpDocument;
            }

            // Any exception from subscribing or from the readiness check, for example a
            // non-numeric Skin, is swallowed here, and the page waits for a unit event.
            try
            {
                RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
                RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
                IsRemotePluggedAndReadyForSync(RemoteCommunicator.ActiveUnit);
            }
            catch
            {
            }
        }

        /// <summary>
        /// An initialization error is logged and rethrown as a DSException with UIKeepAlive set.
        /// Otherwise the newly initialized unit goes through the same readiness check as at
        /// startup.
        /// </summary>
        protected void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.GUIComponentPopupOpen,
                                 UserEventType.Information,
                                 TargetType.RemoteSyncTask,
                                 SubType.InvalidInput,
                                 new NameValuePair
                                     {
                                         Name = "Comment",
                                         Value = "RemoteReadyToSyncViewModel:RemoteCommunicator UnitInitialized"
                                     });

            if (e.Error != null)
            {
                ClientSideLogger.Log(TargetOperation.GUIComponentPopupOpen,
                                     UserEventType.Information,
                                     TargetType.RemoteSyncTask,
                                     SubType.InvalidInput,
                                     new NameValuePair
                                         {
                                             Name = "Service Exception",
                                             Value = e.Error.Message
                                         });

                ClientSideLogger.LogException(TargetOperation.GUIComponentPopupOpen,
                                              UserEventType.Information,
                                              TargetType.RemoteSyncTask,
                                              SubType.InvalidInput,
                                              "RemoteReadyToSyncViewModel:RemoteCommunicator_UnitInitialized",
                                              e.Error);

                var ex = new DSException()
                         {ErrorCode = CustomErrorCodes.DSUnitPlugUnPlugEvent, UIKeepAlive = true};
                throw ex;
            }

            IsRemotePluggedAndReadyForSync(e.Unit);
        }

        /// <summary>
        /// Decides whether the attached unit matches the account's remote and, if so, starts the
        /// sync path. The expected skin comes from the Harmony Ultimate surface when that
        /// configuration is active and its SkinId is non-zero; otherwise it comes from
        /// ActiveRemote. Example: surface SkinId 0 and ActiveRemote SkinId 15 make 15 the expected
        /// value, and a unit reporting Skin "15" that is neither locked nor banished counts as
        /// plugged.
        /// </summary>
        private bool IsRemotePluggedAndReadyForSync(IUnit unit)
        {
            int skinId = 0;
            Calbelia.Harmony.Web.Data.Web.Remote harmonyUltimateSurface;
            if (GlobalState.IsHarmonyUltimateConfiguration)
            {
                harmonyUltimateSurface = GlobalState.GetSurfaceInHarmonyUltimateConfiguration(GlobalState.Account);
                if (harmonyUltimateSurface != null)
                {
                    skinId = harmonyUltimateSurface.SkinId;
                }
            }
            else {
                harmonyUltimateSurface = GlobalState.ActiveRemote;
            }

            // Zero stands for no skin found. It covers a missing surface, a surface with SkinId 0,
            // and the non-ultimate case, where skinId was never assigned.
            if(skinId == 0)
            {
                skinId = GlobalState.ActiveRemote.SkinId;
            }

            ClientSideLogger.Log(TargetOperation.GUIComponentPopupOpen,
                                 UserEventType.Information,
                                 TargetType.RemoteSyncTask,
                                 SubType.InvalidInput,
                                 new NameValuePair
                                     {
                                         Name = "ActiveRemoteSkinId",
                                         Value = skinId.ToString()
                                     },
                                 new NameValuePair
                                     {
                                         Name = "IsRemoteLocked",
                                         Value = RemoteCommunicator.IsRemoteLocked.ToString()
                                     },
                                 new NameValuePair
                                     {
                                         Name = "IsRemoteBanished",
                                         Value = RemoteCommunicator.IsRemoteBanished.ToString()
                                     }
                );


            // Int32.Parse throws if the unit's Skin is not an integer string. The checks read
            // RemoteCommunicator.ActiveUnit, while Unit below wraps the unit argument.
            bool isRemotePlugged = (RemoteCommunicator != null &&
                                    RemoteCommunicator.ActiveUnit != null &&
                                    GlobalState.ActiveRemote != null &&
                                    Int32.Parse(RemoteCommunicator.ActiveUnit.Skin) == skinId &&
                                    !RemoteCommunicator.IsRemoteLocked &&
                                    !RemoteCommunicator.IsRemoteBanished);

            // A plugged unit whose Guid contains the surface's ComputedProductSerial, on a pro SKU
            // remote, is first confirmed through the global remote lookup, and IsRemoteConnected
            // is set only in that callback. Other plugged units continue at once. A unit that is
            // not plugged only records IsRemoteConnected as false, and the page waits.
            if (isRemotePlugged && RemoteCommunicator != null &&
                        RemoteCommunicator.ActiveUnit != null &&
                        RemoteCommunicator.ActiveUnit.Guid != null &&
                        harmonyUltimateSurface != null &&
                        harmonyUltimateSurface.ComputedProductSerial != null &&
                        RemoteCommunicator.ActiveUnit.Guid.Contains(harmonyUltimateSurface.ComputedProductSerial) &&
                        GlobalState.ActiveRemote.IsProSKU)
            {
                Unit = new RemoteUnit(unit);
                GetRemoteConfiguration();
            }
            else
            {
                IsRemoteConnected = isRemotePlugged;
                if (IsRemoteConnected)
                {
                    Unit = new RemoteUnit(unit);
                    NavigateToRemoteSyncView();
                }
             }

            return isRemotePlugged;
        }
        /// <summary>
        /// Looks up the global remote by the active unit's Guid. With no unit, nothing is requested
        /// and the page stays as it is.
        /// </summary>
        private void GetRemoteConfiguration()
        {
            if(RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null)
            {
                ClientSideLogger.Log(TargetOperation.GlobalRemoteGet, UserEventType.Information, TargetType.RemoteSyncTask, SubType.OperationStart,
                        new NameValuePair()
                        {
                            Name = "comment",
                            Value = "RemoteReadyToSyncViewModel: GetRemoteConfiguration"
                        });
                UserAccountDirector.GetGlobalRemoteAsync(RemoteCommunicator.ActiveUnit.Guid, GetRemoteConfigurationCompleted, null);
            }
        }

        /// <summary>
        /// Only a non-null reply with IsProSKU continues: it sets IsRemoteConnected and runs the
        /// sync path on the dispatcher. A reply that is not pro does nothing, and a null reply is
        /// only logged; responseData is not examined.
        /// </summary>
        protected void GetRemoteConfigurationCompleted(GlobalRemote response, ResponseData responseData)
        {
            if(response != null)
            {
                if (response.IsProSKU)
                {
                    IsRemoteConnected = true;
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        NavigateToRemoteSyncView();
                    });
                    
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.GlobalRemoteGet, UserEventType.Information, TargetType.RemoteSyncTask, SubType.OperationStart,
                        new NameValuePair()
                        {
                            Name = "comment",
                            Value = "RemoteReadyToSyncViewModel: GetRemoteConfigurationCompleted Failed"
                        });
            }
        }

        /// <summary>
        /// Invokes the event only when at least one handler is attached.
        /// </summary>
        protected void RaiseDesktopServicesError(DsErrorDescription errorDescription)
        {
            if (OnDesktopServicesError != null)
            {
                OnDesktopServicesError(this, new Library.Common.EventArgs<DsErrorDescription>(errorDescription));
            }
        }

        protected void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.GUIComponentPopupOpen,
                                 UserEventType.Information,
                                 TargetType.RemoteSyncTask,
                                 SubType.InvalidInput,
                                 new NameValuePair
                                     {
                                         Name = "Comment",
                                         Value = "RemoteReadyToSyncViewModel:RemoteCommunicator UnitUnPlugged"
                                     });


            //We are not going to navigate away when the remote is picked up, 
            //because we don't want to interrupt with the user experience..
            Unit = null;
            IsRemoteConnected = false;
        }

        /// <summary>
        /// With no error, IsRemoteConnected becomes the negation of IsWrongRemotePlugged for the
        /// unit. An error is only logged and leaves the flag as it was.
        /// </summary>
        protected void RemoteCommunicator_UnitPlugged(object sender, RemotePluggedEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.RemotePlugged,
                                 UserEventType.Information,
                                 TargetType.RemoteSyncTask,
                                 SubType.InvalidInput,
                                 new NameValuePair
                                     {
                                         Name = "Comment",
                                         Value = "RemoteReadyToSyncViewModel:RemoteCommunicator UnitPlugged"
                                     });

            if (e.Error == null)
            {
                IsRemoteConnected = !GlobalState.IsWrongRemotePlugged(e.Unit);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.RemotePlugged,
                                     UserEventType.Information,
                                     TargetType.RemoteSyncTask,
                                     SubType.InvalidInput,
                                     new NameValuePair
                                         {
                                             Name = "Service Exception",
                                             Value = e.Error.Message
                                         });
            }
        }

        /// <summary>
        /// Whether this page is shown: set when it is activated and cleared when it is left, so
        /// that callbacks arriving later return early.
        /// </summary>
        public bool IsViewOpen { get; set; }

        /// <summary>
        /// Marks the page open before resolving navigation, because the callbacks started from
        /// ResolveSyncNavigation check IsViewOpen and would otherwise return early.
        /// </summary>
        protected override void Activated() 
        { 
            base.Activated();
            IsViewOpen = true;

            ResolveSyncNavigation();
        }

        
        /// <summary>
        /// To get the rootbuttonmap and perform required action 
        /// </summary>
        protected void GetRootButtonMap()
        {
            // Only a synchronous exception from starting the request lands in the catch. It hides
            // busy and still resolves navigation, so the page moves on without the button map.
            try
            {
                UIStateHelper.ShowBusy();
                WebUserButtonMappingManager.GetRootButtonMapForSurfaceAsync(GlobalState.Account.Id, GlobalState.CurrentRemote.GlobalRemoteSkinId, GlobalState.ActiveSurfaceId,
                                                                            GetRootButtonMapForSurfaceCompleted, null);
            }
            catch (Exception ex)
            {
                UIStateHelper.HideBusy();
                ResolveSyncNavigation();
                ClientSideLogger.Log(TargetOperation.DownloadFile, UserEventType.Information, TargetType.SyncData,
                    SubType.NavigateAway,
                    new NameValuePair()
                    {
                        Name = "Comment",
                        Value = "GetRootButtonMap() failed"
                    },
                    new NameValuePair()
                    {
                        Name = "Exception",
                        Value = ex.Message
                    },
                    new NameValuePair()
                    {
                        Name = "Stacktrace",
                        Value = ex.StackTrace
                    });
            }
        }
        /// <summary>
        /// Changing the yellow key action from scene toggle to DefaultSceneToggle
        /// </summary>
        protected void GetRootButtonMapForSurfaceCompleted(RootButtonMap modeMap, ResponseData data)
        {
            // Every path ends in ResolveSyncNavigation, either directly or after a save through
            // OnSaveButtonMapsCompleted. An invalid reply or a null map is logged; a null button
            // list skips the edit.
            if (IsValidResponseData(data) && modeMap != null)
            {
                var allButtons = modeMap.Buttons;
                if (allButtons != null)
                {
                    // Matches only HardRemoteButton entries and compares the keys in lower case.
                    var yellowButton = allButtons.FirstOrDefault(mb => mb is HardRemoteButton && (mb as HardRemoteButton).ButtonKey.ToLower() == m_yellowButtonKey.ToLower());
                    RootButtonMap rootButtonMap;
                    ObservableCollection<AbstractButtonMap> buttonMaps;
                    if (yellowButton != null)
                    {
                        // Already set up: nothing is saved, navigation resolves at once, and this
                        // path returns before the HideBusy below.
                        if (yellowButton.ButtonLongPressAction is ButtonClientAction && ((ButtonClientAction)yellowButton.ButtonLongPressAction).ActionName.ToLower().Equals(m_actionNameForSceneToggle.ToLower()))
                        {
                            ResolveSyncNavigation();
                            return;
                        }
                        // An existing yellow button gets the action and becomes Active; a newly
                        // created button below keeps ButtonState.Default.
                        yellowButton.ButtonLongPressAction = new ButtonClientAction()
                        {
                            ActionName = m_actionNameForSceneToggle
                        };
                        yellowButton.ButtonState = ButtonState.Active;
                    }
                    else
                    {
                        HardRemoteButton buttonObject = new HardRemoteButton();
                        buttonObject.ButtonKey = m_yellowButtonKey;
                        buttonObject.ButtonLongPressAction = new ButtonClientAction()
                        {
                            ActionName = m_actionNameForSceneToggle
                        };
                        buttonObject.ButtonState = ButtonState.Default;
                        allButtons.Add(buttonObject);
                    }
                    UIStateHelper.ShowBusy();
                    // The whole edited button list goes back as one root map for the active remote
                    // and surface, with SurfaceId and ButtonMapSurfaceId both set to the active
                    // surface.
                    rootButtonMap = new RootButtonMap()
                    {
                        RemoteId = GlobalState.ActiveRemote.Id,
                        SurfaceId = GlobalState.ActiveSurfaceId,
                        ButtonMapSurfaceId = GlobalState.ActiveSurfaceId,
                        Buttons = allButtons
                    };

                    buttonMaps = new ObservableCollection<AbstractButtonMap>() { rootButtonMap };
                    WebUserButtonMappingManager.SaveButtonMapsAsync(buttonMaps, OnSaveButtonMapsCompleted);
                }
                else
                {
                    ResolveSyncNavigation();
                }
                // Runs as soon as the save has been started, not when it finishes.
                UIStateHelper.HideBusy();
            }
            else
            {
                ResolveSyncNavigation();
                LogError(data);
            }
        }
        /// <summary>
        /// Once the button map is saved to Account, resolving the sync navigation
        /// </summary>
        private void OnSaveButtonMapsCompleted(ResponseData data)
        {
            // Navigation resolves whether the save succeeded or failed; a failure is only logged,
            // and busy is hidden only on success.
            if (IsValidResponseData(data))
            {
                UIStateHelper.HideBusy();
            }
            else
            {
                LogError(data);
            }
            ResolveSyncNavigation();
        }
        /// <summary>
        /// to validate the response for update button map and save button map 
        /// </summary>
        private bool IsValidResponseData(ResponseData data)
        {
            // A reply counts as valid only with no error and no cancellation.
            if (data.Error == null && !data.Cancelled)
            {
                return true;
            }
            return false;
        }

        private void LogError(ResponseData responseData)
        {
            // The error message is logged twice under two names; both are empty strings when there
            // is no error object.
            ClientSideLogger.Log(TargetOperation.DownloadFile, UserEventType.Information, TargetType.SyncData, SubType.NavigateAway,
                new NameValuePair()
                {
                    Name = "Error",
                    Value = responseData.Error != null ? responseData.Error.Message : string.Empty
                },
                new NameValuePair()
                {
                    Name = "data.Error",
                    Value = responseData.Error != null ? responseData.Error.Message : string.Empty
                },
                new NameValuePair()
                {
                    Name = "data.Cancelled",
                    Value = responseData.Cancelled.ToString()
                });
        }



        /// <summary>
        /// Routes the page from the task's temp/syncstate. An empty state, with the language picker
        /// supported and no remote language set, navigates to LanguagePicker. The method does not
        /// return there, so the checks below still run. In the other cases the cancel subtitles are
        /// chosen by product type.
        /// </summary>
        private void ResolveSyncNavigation()
        {
            TaskName = Library.Common.Utils.TaskNames.RemoteSyncTask;
            var syncState = State.Task.GetState<string>("temp/syncstate");
            if(string.IsNullOrEmpty(syncState) && 
                    GlobalState.ProductSupportsLanguagePicker && 
                    GlobalState.Account != null && 
                    GlobalState.Account.Properties != null && 
                    GlobalState.Account.Properties.RemoteLanguage == null)
            {
                Navigate("LanguagePicker");
            }
            else if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.PimentoDataMapping, false))
            {
                CancelConfirmationSubTitle1 = Tasks_Remote_RemoteSync_GuidedFlowRemoteSyncView.CancelConfirmationSubTitle1ForHub;
                CancelConfirmationSubTitle2 = Tasks_Remote_RemoteSync_GuidedFlowRemoteSyncView.CancelConfirmationSubTitle2ForHub;
            }
            else
            {
                CancelConfirmationSubTitle1 = Tasks_Remote_RemoteSync_GuidedFlowRemoteSyncView.CancelConfirmationSubTitle1;
                CancelConfirmationSubTitle2 = Tasks_Remote_RemoteSync_GuidedFlowRemoteSyncView.CancelConfirmationSubTitle2;
            }
            // A PimentoDataMapping product forced back to the scanner list goes to the Wi-Fi
            // network list; in that case there is no messenger subscription and no unit check.
            if(GlobalState.Product.HasCapability(SupportedCapability.PimentoDataMapping, false) && 
                GlobalState.GetValue<WifiSetupRecoveryState>("/temp/forceToWifi") == WifiSetupRecoveryState.ForceScannerListView)
            {
                Navigate("wifiNetworksList");
            }
            else
            {
				// Subscribes to guided-flow error recovery messages each time this branch runs;
				// RemoteDeInitialize unsubscribes on deactivation.
				Messenger.Subscribe<GuidedFlowSyncErrorRecoveryNavigationMessage>(HandleGuidedFlowSyncErrorNavigation);
				if (!string.IsNullOrEmpty(syncState))
				{
					// A cancelled sync picks its page from the remote type and the account. A
					// default WatchTV tuning activity wins first, then any activities, then the
					// page for no activities. Example: a touch remote with two activities, neither
					// a default WatchTV one, goes to cancelSync. Remote types outside the list go
					// to cancelSyncHarmony300.
					if (syncState.Equals("cancel"))
					{
						if(GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteHarmony800() || GlobalState.IsActiveRemoteHarmonyTouch() || GlobalState.Product.HasCapability(SupportedCapability.PimentoDataMapping, false)
								|| GlobalState.IsActiveRemoteHarmonyOne()) 
						{
							if(GlobalState.Account.Activities != null && 
									GlobalState.Account.Activities.Any(activity => activity.IsTuningDefault && activity.Type == ActivityType.WatchTV))
							{
								Navigate("cancelSyncFavChannel");
								return;
							}
								
							if(GlobalState.Account.Activities != null && GlobalState.Account.Activities.Count > 0)
							{
								Navigate("cancelSync");
							}
							else
							{
								Navigate("cancelSyncHarmony300");
							}
						}   
						else
						{
							Navigate("cancelSyncHarmony300");
						}
					}
					else if (GlobalState.IsActiveRemoteHarmonyUltimateHub())
					{
						// Any stored state other than cancel means the sync finished; the target
						// depends on the device type.
						Navigate("readytodownload");
					}
					else if (GlobalState.IsHarmonyTouchPlus() || GlobalState.Product.HasCapability(SupportedCapability.PimentoDataMapping, false))
					{
						Navigate("readytousedone");
					}           
					else
					{
						Navigate("done");
					}
				}
				else
				{
					// With no stored state, the page starts waiting for a matching unit.
					RemoteInitialize();
				}
			}
		}

		/// <summary>
		/// Responds to a guided-flow recovery message by running a new hub firmware check; its
		/// handler moves to next or to the connect remote and hub view.
		/// </summary>
		public void HandleGuidedFlowSyncErrorNavigation(GuidedFlowSyncErrorRecoveryNavigationMessage e)
		{
			ClientSideLogger.Log(TargetOperation.RemotePlugged, UserEventType.Information, TargetType.RemoteSyncTask,
						SubType.InvalidInput,
						new NameValuePair()
						{
							Name = "comment",
							Value = "RemoteReadyToSyncViewModel : HandleGuidedFlowSyncErrorNavigation"
						});

			m_RemoteUpdateManger = new RemoteUpdateManager(RemoteCommunicator, null, WebRemoteManager);
			m_RemoteUpdateManger.OnFirmwareVersionCheckCompleted += OnFirmwareVersionCheckCompleted;
			m_RemoteUpdateManger.CheckHubFirmwareUpdate();
		}

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
        }

        /// <summary>
        /// Leaving the page removes the handlers this class attached, so late events no longer
        /// drive navigation from a page that is not shown.
        /// </summary>
        protected override void Deactivated()
        {
            base.Deactivated();
            RemoteDeInitialize();
        }

        /// <summary>
        /// Detaches the communicator, firmware and pairing handlers, drops the firmware manager,
        /// cancels deferred validations and unsubscribes from recovery messages. Reading
        /// HBusCommunicator here creates it if it was never made.
        /// </summary>
        public void RemoteDeInitialize()
        {
            if(RemoteCommunicator != null)
            {
                RemoteCommunicator.UnitPlugged -= RemoteCommunicator_UnitPlugged;
                RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
                RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
                RemoteCommunicator.GetWifiStatusCompleted -= RemoteCommunicator_GetWifiStatusCompleted;
            }

            if(m_RemoteUpdateManger != null)
            {
                m_RemoteUpdateManger.OnFirmwareVersionCheckCompleted -= OnFirmwareVersionCheckCompleted;
                m_RemoteUpdateManger = null;
            }

            if(HBusCommunicator != null)
            {
                HBusCommunicator.OnValidatePairingInfoCompleted -= OnValidatePairingInfoCompleted;
            }
            
            DeferredExecutionManager.CancelAllDeferredActions();

			Messenger.Unsubscribe<GuidedFlowSyncErrorRecoveryNavigationMessage>(HandleGuidedFlowSyncErrorNavigation);
		}
        #endregion
    }
}
