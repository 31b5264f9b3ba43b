/*
 * Runs the switch-remote flow as a chain of asynchronous steps. Each completion callback starts
 * the next step. Activation checks whether the connected unit matches one of the account's active
 * pairings; when it does not, the flow starts by posting hub capabilities. It then loads the
 * product for the unit's skin, reads hub device info over HBus, registers the remote in surface
 * mode and provisions the hub. Next it reloads product capabilities and the household, may force
 * the Wi-Fi setting on, and finally opens a mapping view or the sync view. Steps share state
 * through GlobalState and through one lazily created HBusCommunicator, whose completion events
 * each handler detaches from itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Web.UserAccountDirector;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Household = Calbelia.Harmony.Web.Data.Web.DeviceManager.Household;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class SwitchRemoteViewModel : ViewModel
    {
        #region Private Members
        /// <summary>
        /// Backing field for the lazily built RemoteUpdateManager property; it stays null until
        /// that property is first read.
        /// </summary>
        private RemoteUpdateManager m_RemoteUpdateManager;
        /// <summary>
        /// Remote settings returned by the server, or an empty collection created by
        /// UpdateWiFiConfiguration when nothing was loaded; the same collection is later sent back
        /// by SaveRemoteSettings.
        /// </summary>
        private ObservableCollection<RemoteSetting> _remoteSettings;
        /// <summary>
        /// Setting name used both to find an existing Wi-Fi entry and to create one when it is
        /// missing.
        /// </summary>
        private const string IS_WIFI_ENABLED = "IsWiFiEnabled";
        #endregion


        #region Public Properties
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        [Inject]
        public IWebProductManager ProductManager { get; set; }

        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }
        
        [Inject]
        public IWebCompileManager WebCompileManager { get; set; }

        /// <summary>
        /// Builds the manager on first access from the injected services, so it must not be read
        /// before injection has filled them. Later reads return the same instance.
        /// </summary>
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                if (m_RemoteUpdateManager == null)
                {
                    m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, State, WebRemoteManager, UserAccountDirector, WebCompileManager, AccountManager, false);
                }

                return m_RemoteUpdateManager;
            }
        }

        private HBusCommunicator m_HBusCommunicator;
        /// <summary>
        /// Created once, on first access. The flag passed in is computed at that moment from
        /// GlobalState.Product's InstallTool capability, and is false when there is no product.
        /// Later changes to GlobalState.Product do not reach this instance. Sharing one instance
        /// keeps event subscriptions and removals on the same object.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                if (m_HBusCommunicator == null)
                {
                    m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator,
                                                                GlobalState.Product != null && GlobalState.Product.HasCapability(Data.Web.SupportedCapability.InstallTool, false));

                }
                return m_HBusCommunicator;
            }
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// Removes both handlers before anything else, so repeated activations never leave
        /// duplicate subscriptions; removing a handler that is not attached does nothing. When the
        /// unit is not in the account, the flow starts at once and the handlers stay detached.
        /// Otherwise the view waits for a unit to initialize.
        /// </summary>
        protected override void Activated()
        {
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnplugged;

            if (!CheckIfRemoteExistsInCurrentAccount())
            {
                // If no remote exist, just navigate to next default view
                NavigateNext();
            }
            else
            {
                RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
                RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnplugged;
            }

            base.Activated();
        }

        /// <summary>
        /// Detaches both handlers so unit events stop reaching this view model once it is no longer
        /// active.
        /// </summary>
        protected override void Deactivated()
        {
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnplugged;
            base.Deactivated();
        }

        /// <summary>
        /// Runs the same check each time a unit initializes, so plugging in a remote that is not
        /// paired with the account starts the switch flow.
        /// </summary>
        protected void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            if (!CheckIfRemoteExistsInCurrentAccount())
            {
                // If no remote exist, just navigate to next default view
                NavigateNext();
            }
        }

        protected void RemoteCommunicator_UnitUnplugged(object sender, EventArgs e)
        {
        }

        // Checks whether the connected remote is paired with the current account
        private bool CheckIfRemoteExistsInCurrentAccount()
        {
            // True only when a unit is connected and some active pairing's ComputedProductSerial
            // equals that unit's Guid. With no unit connected the result is false, and
            // NavigateNext then only logs.
            bool isConnectedRemoteInCurrentAccountExist =
                (RemoteCommunicator.ActiveUnit != null
                && GlobalState.ActiveRemotePairings.Any(r => r.ComputedProductSerial == RemoteCommunicator.ActiveUnit.Guid));

            ClientSideLogger.Log(TargetOperation.RemoteProvisionRF_Complete, UserEventType.Start, TargetType.General, SubType.Status,
                    new NameValuePair { Name = "Comment", Value = "SwitchRemoteViewModel : CheckIfRemoteExistsInCurrentAccount Response:" + isConnectedRemoteInCurrentAccountExist.ToString()});
            return isConnectedRemoteInCurrentAccountExist;
        }

        /// <summary> Navigates to next default View.
        /// </summary>
        private void NavigateNext()
        {
            // Without a connected unit nothing is posted and the chain stops after logging, so the
            // busy indicator is never shown on that path.
            if (RemoteCommunicator.ActiveUnit != null)
            {
                UIStateHelper.ShowBusy();
                SupportedCapability capabilityBySkinID = (SupportedCapability)(-1);
                // Derives the second capability to send from the unit's skin.
                capabilityBySkinID = ModelNameUtil.GetSupportedCapabilityBySkinId(RemoteCommunicator.ActiveUnit.Skin, 16417);

                UserHubCapabilities userHubCapabilities = new UserHubCapabilities();
                userHubCapabilities.Capabilities = new List<UserHubCapability>();
                // Two capabilities are posted: RFHotMode marked as upgraded, and the capability
                // derived from the skin, both enabled.
                userHubCapabilities.Capabilities.Add(new UserHubCapability() { Name = SupportedCapability.RFHotMode.ToString(), Id = (int)SupportedCapability.RFHotMode, Type = 1, Status = "enabled", Data = "upgraded" });
                userHubCapabilities.Capabilities.Add(new UserHubCapability() { Name = capabilityBySkinID.ToString(), Id = (int)capabilityBySkinID, Type = 1, Status = "enabled" });

                // Requires GlobalState.Account with a non-null Id. The completion callback
                // continues the flow.
                UserAccountDirector.PutHubCapabilitiesAsync(GlobalState.Account.Id.Value.ToString(), userHubCapabilities, PutHubCapabilitiesCompleted);
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.RemoteProvisionRF_Complete, UserEventType.Start, TargetType.General, SubType.Status,
                    new NameValuePair { Name = "Comment", Value = "SwitchRemoteViewModel : No remote found"});
            }
        }
     
        #region -- Handling of PutHubCapabilices --

        /// <summary>
        /// Continues on the dispatcher whatever the PUT returned; neither result nor ex is checked.
        /// The unit's skin, converted to an int, is used as the product id to load.
        /// </summary>
        public void PutHubCapabilitiesCompleted(JsonResponseData result, Exception ex)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ProductManager.GetProductAsync(Convert.ToInt32(RemoteCommunicator.ActiveUnit.Skin), GetProductCompleted);
            });
        }

        
        // When   we get the product, save it in the globalstate
        // This product has a flag to check the remote capabilities.     
        protected void GetProductCompleted(Product product, ResponseData response)
        {
            // The product is stored only on a successful, uncancelled response. Otherwise
            // CurrentRemoteProduct keeps its earlier value, which later capability checks read.
            // The flow continues in both cases.
            if (response != null && response.Error == null && !response.Cancelled)
            {
                GlobalState.CurrentRemoteProduct = product;
            }            
                     

            ClientSideLogger.Log(TargetOperation.RemoteProvisionRF_Start, UserEventType.Start, TargetType.General, SubType.Message,
                                    new NameValuePair { Name = "Comment", Value = "SwitchRemoteView: GetProductCompleted" });
                        TriggerAddRemoteByMode();
        }
        #endregion


        /// <summary>
        /// Leaves the flow through the "cancel" navigation target without touching any pending
        /// async work.
        /// </summary>
        public void HandleCancelButtonClick()
        {
            Navigate("cancel");
            return;
        }

        /// Triggers the add Remote Base mode
        private void TriggerAddRemoteByMode()
        {
            // Keeps the busy indicator up across the following async steps; it is hidden only
            // after remote settings are loaded or saved.
            UIStateHelper.ShowBusy();
            // Check wether the remote is in rf or irdalock mode
            if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null) // IRDA Mode
            {
                // Device info is requested with RF hot mode off. ProvisionHub switches it back on
                // before provisioning.
                HBusCommunicator.IsRFHotMode = false;
                // One handler is attached per call and detaches itself on its first completion, so
                // each request gets exactly one response handling.
                HBusCommunicator.OnGetHubDeviceInfoCompleted += new EventHandler<JsonPostResponseEventArgs<JsonDeviceInfo>>(hbusCommunicator_OnGetHubDeviceInfoCompleted);
                HBusCommunicator.GetHubDeviceInfo();
            }
            else // RFHot Mode
            {
                ProvisionHub();
            }
        }

        /// Checks if remote is locked to something else
        /// 
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void hbusCommunicator_OnGetHubDeviceInfoCompleted(object sender, JsonPostResponseEventArgs<JsonDeviceInfo> args)
        {
            ClientSideLogger.Log(TargetOperation.AddHint, UserEventType.Start, TargetType.AddRemote, SubType.Message,
                                        new NameValuePair { Name = "comment", Value = "ConnectRemoteAndHubInfo:hbusCommunicator_OnGetHubDeviceInfoCompleted" });
            HBusCommunicator.OnGetHubDeviceInfoCompleted -= hbusCommunicator_OnGetHubDeviceInfoCompleted;

            // A code of 200 means the device info arrived, and the remote is registered before
            // provisioning. A disconnected remote ends the chain here with nothing further
            // started. Any other code skips registration and goes straight to provisioning.
            if (args.ErrorCode == 200)
            {
                // Copies the hub's RF identifiers onto the remote built from the active unit and
                // marks it as surface mode before sending it to the server.
                RemoteInfo thisRemote = GlobalState.ConvertUnitToRemoteInfo(RemoteCommunicator.ActiveUnit);
                thisRemote.RFID = args.Data.RFID;
                thisRemote.RFEquadID = args.Data.EquadID;
                thisRemote.Mode = (int)RemoteMode.Surface;

                WebRemoteManager.AddRemoteByMode(thisRemote, AddRemoteByModeCompleted, null);
            }
            else if (args.ErrorCode != HBusErrorCodes.REMOTE_DISCONNECTED)
            {
                ProvisionHub();
            }
        }

        /// Called when the remote is added by mode
        private void AddRemoteByModeCompleted(RemoteId remoteId, ResponseData responseData)
        {
            ClientSideLogger.Log(TargetOperation.AddHint, UserEventType.Start, TargetType.Remote, SubType.Message,
                                    new NameValuePair { Name = "comment", Value = "SwitchRemoteInfo:AddRemoteByModeCompleted" });
            ProvisionHub();
        }

        /// Provisions the hub
        private void ProvisionHub()
        {
            UIStateHelper.ShowBusy();
            // RF hot mode is turned on before provisioning starts. The completion handler is
            // attached before the request, so an early completion is not missed.
            HBusCommunicator.IsRFHotMode = true;
            HBusCommunicator.OnHubProvisionCompleted += new EventHandler<JsonPostResponseEventArgs<ProvisionInfo>>(hbusCommunicator_OnHubProvisionCompleted);
            HBusCommunicator.InitiateHubProvision(RemoteMode.SwitchRemoteRFMode, 180000);
        }
        void hbusCommunicator_OnHubProvisionCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> args)
        {
            // The handler detaches first so the next ProvisionHub call attaches a fresh one
            // without doubling up.
            HBusCommunicator.OnHubProvisionCompleted -= hbusCommunicator_OnHubProvisionCompleted;

            ClientSideLogger.Log(TargetOperation.RemoteProvisionRF_Complete, UserEventType.Start, TargetType.AddRemote, SubType.Message,
                                    new NameValuePair { Name = "comment", Value = "SwitchRemoteView:OnHubProvisionCompleted" });
            // A failed provision is only logged; the flow still goes on to reload product
            // capabilities.
            if (args.ErrorCode != 200 || args == null || args.Data == null)
            {
                ClientSideLogger.Log(TargetOperation.RemoteProvisionRF_Complete, UserEventType.Start, TargetType.AddRemote, SubType.Message,
                                    new NameValuePair { Name = "comment", Value = "SwitchRemoteView:OnHubProvisionFailed" },
                                   new NameValuePair { Name = "Error", Value = args.ErrorCode.ToString() });
            }
            // The capabilities request runs only when an account with an Id is present. Without
            // one the chain stops, with the busy indicator still showing.
            SmartDispatcher.BeginInvoke(() =>
            {
                if (GlobalState.Account != null && GlobalState.Account.Id != null)
                {
                    UserAccountDirector.GetProductCapabilitiesAsync(new ProductCapabilitiesRequest
                    {
                        accountId = Convert.ToInt64(GlobalState.Account.Id.Value)
                    }, GetProductCapabilitiesCompleted, null);
                }
            });
        }

        #region -- Handling of GetProductCapabilities --
        /// <summary>
        /// The response is only logged. The next step depends on CurrentRemoteProduct and on the
        /// devices and activities already held in GlobalState.
        /// </summary>
        protected void GetProductCapabilitiesCompleted(ProductCapabilitiesResponse productCapabilitiesResponse, ResponseData response)
        {
            if (response != null && response.Error == null && !response.Cancelled)
            {
                ClientSideLogger.Log(TargetOperation.RemoteProvisionRF_Start, UserEventType.Start, TargetType.General, SubType.Message,
                                        new NameValuePair { Name = "Comment", Value = "SwitchRemoteView: GetProductCapabilitiesCompleted" });

            }
            else
            {
                ClientSideLogger.Log(TargetOperation.RemoteProvisionRF_Start, UserEventType.Start, TargetType.General, SubType.Message,
                                        new NameValuePair { Name = "Error", Value = "SwitchRemoteView: GetProductCapabilities Error" });
            }

            SmartDispatcher.BeginInvoke(() =>
            {
                // Checks run in order: household mapping with at least one HC device or group,
                // then activity mapping with at least one activity, then InstallTool. Each of
                // those three reloads the household; anything else goes straight to sync.
                // CurrentRemoteProduct must be non-null here.
                if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.HouseholdMapping, false) &&
                GlobalState.GetHCDevicesAndGroups(false) != null && GlobalState.GetHCDevicesAndGroups(false).Count > 0)
                {
                    UpdateHouseHold();
                }
                else if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.ActivityMapping, false) &&
                     GlobalState.Account.Activities != null && GlobalState.Account.Activities.Count > 0)
                {
                    UpdateHouseHold();
                }
                else if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.InstallTool, false))
                {
                    UpdateHouseHold();
                }
                else
                {
                    NavigateToUpgradeCompleteSync();
                }

            });
        }
        #endregion

        #region -- Navigation --

        /// Update Household so it has all the data of the remote activities and devices
        public void UpdateHouseHold()
        {
            UIStateHelper.ShowBusy();
            // The household request continues in GetMyHouseholdCompleted, which chooses the final
            // view.
            AccountManager.GetMyHousehold(GetMyHouseholdCompleted, null);
        }
        protected void GetMyHouseholdCompleted(Household household, ResponseData response)
        {
            // The whole handler runs on the dispatcher, so GlobalState and navigation are updated
            // on the UI thread.
            SmartDispatcher.BeginInvoke(() =>
            {
                try
                {
                    if (response != null && response.Error == null && !response.Cancelled && household != null)
                    {
                        foreach (Account account in household.Accounts)
                        {
                            // Ids are compared as Int64 values. The first matching account is used
                            // and the loop breaks, so later duplicates are ignored.
                            if ((account.Id != null) && (GlobalState.Account.Id != null) && (Convert.ToInt64(account.Id.Value) == Convert.ToInt64(GlobalState.Account.Id.Value)))
                            {
                                // The skin stays 0 when no unit is connected, and that value is
                                // still passed on to the surface lookup.
                                int remoteSkinID = 0;
                                if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null)
                                {
                                    remoteSkinID = Convert.ToInt32(RemoteCommunicator.ActiveUnit.Skin);
                                }
                                // The surface id for this account and skin is stored even when it
                                // is null. The navigation checks below test that stored value.
                                GlobalState.SetValue<SurfaceId>("/martiniWeb/surfaceId", GlobalState.ActiveSurfaceIdForAccount(account, remoteSkinID));
                                if (GlobalState.ActiveSurfaceIdForAccount(account, remoteSkinID) != null)
                                {
                                    ClientSideLogger.Log(TargetOperation.RemoteProvisionRF_Start, UserEventType.Start, TargetType.General, SubType.Message,
                                                        new NameValuePair { Name = "Comment", Value = "SwtichRemoteViewModel: GetMyHouseholdCompleted - ActiveSurfaceId" + GlobalState.ActiveSurfaceIdForAccount(account, remoteSkinID).ToString() });
                                }
                                if (account != null)
                                {
                                    // The server's account replaces GlobalState.Account but keeps
                                    // the locally held activities and devices, so mapping views
                                    // see the same lists the earlier checks used.
                                    account.Activities = GlobalState.Account.Activities;
                                    account.Devices = GlobalState.Account.Devices;
                                    GlobalState.UpdateConfigVersionAliasOriginalProductIdentifier(account);
                                    GlobalState.Account = account;
                                }
                                break;
                            }
                        }
                    }
                }
                catch { }

                // Same order as the earlier capability checks, but both mapping views also need a
                // stored surface id. For example, a household-mapping product with HC devices but
                // a null surface id falls through to the activity-mapping check and then to
                // InstallTool.
                if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.HouseholdMapping, false) && GlobalState.GetHCDevicesAndGroups(false) != null &&
                    GlobalState.GetHCDevicesAndGroups(false).Count > 0 && GlobalState.GetValue<SurfaceId>("/martiniWeb/surfaceId") != null)
                {
                    Navigate("hcMapView");
                }
                else if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.ActivityMapping, false) &&
                GlobalState.Account.Activities != null && GlobalState.Account.Activities.Count > 0 && GlobalState.GetValue<SurfaceId>("/martiniWeb/surfaceId") != null)
                {
                    Navigate("activityMapping");
                }
                else if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.InstallTool, false))
                {
                    GetRemoteSettings();
                }
                else
                {
                    NavigateToUpgradeCompleteSync();
                }
            });
        }
        private void GetRemoteSettings()
        {
            ClientSideLogger.Log(TargetOperation.Refresh_Remote_Settings, UserEventType.Start, TargetType.Setting, SubType.Retrieve,
                                   new NameValuePair { Name = "comment", Value = "SwtichRemoteViewModel: GetRemoteSettings" });
            // Requires GlobalState.ActiveRemote to be set. The completion callback decides whether
            // settings are saved.
            UserAccountDirector.GetRemoteSettingsAsync(GlobalState.Account.Id, GlobalState.ActiveRemote.Id,
                                                            GetRemoteSettingsCompleted, null);
        }
        protected void GetRemoteSettingsCompleted(RemoteSettings remoteSettings, ResponseData result)
        {
            // Error and cancel hide the busy indicator and log the outcome, but _remoteSettings
            // keeps its previous contents and the flow still goes on to the Wi-Fi update. result
            // must be non-null, because it is read without a check.
            if (result.Error != null)
            {
                UIStateHelper.HideBusy();
                ClientSideLogger.Log(TargetOperation.Refresh_Remote_Settings, UserEventType.Start, TargetType.Setting, SubType.Message,
                                    new NameValuePair { Name = "comment", Value = "SwtichRemoteViewModel: GetRemoteSettings operation failed !" },
                                    new NameValuePair { Name = "Exception", Value = result.Error.Message },
                                    new NameValuePair { Name = "Stack Trace", Value = result.Error.StackTrace });
            }
            else if (result.Cancelled)
            {
                UIStateHelper.HideBusy();
                ClientSideLogger.Log(TargetOperation.Refresh_Remote_Settings, UserEventType.Start, TargetType.Setting, SubType.Message,
                                    new NameValuePair { Name = "comment", Value = "SwtichRemoteViewModel: GetRemoteSettings operation is cancelled" });
            }
            else
            {
                // Replaces the held collection with the server's settings, which are later changed
                // in place and sent back.
                _remoteSettings = remoteSettings.Settings;
            }

            if (UpdateWiFiConfiguration())
            {
                SaveRemoteSettings();
            }
            else
            {
                NavigateToUpgradeCompleteSync();
            }
        }

        /// <summary>
        /// Creates an empty collection when nothing was loaded, so a failed load still produces a
        /// Wi-Fi setting to save. The code has one return, true, so callers always go on to
        /// SaveRemoteSettings.
        /// </summary>
        public bool UpdateWiFiConfiguration()
        {
            if (_remoteSettings == null)
            {
                _remoteSettings = new ObservableCollection<RemoteSetting>();
            }

            RemoteSetting wifiSetting = _remoteSettings.FirstOrDefault(r => r.Name == IS_WIFI_ENABLED);

            // If there is no Wifi setting enabled, Explicitly create one.
            if (wifiSetting == null)
            {                
                // A missing Wi-Fi entry is added with an empty value list and then looked up
                // again. wifiSetting therefore refers to the instance held in the collection.
                _remoteSettings.Add(new RemoteSetting
                {
                    Name = IS_WIFI_ENABLED,
                    SettingId = 6,
                    Values = new ObservableCollection<string>()
                });
                wifiSetting = _remoteSettings.FirstOrDefault(r => r.Name == IS_WIFI_ENABLED);
            }
            if (wifiSetting != null)
            {
                // Clearing before adding leaves exactly one value, "true", however many values the
                // server sent. The global WifiConnected flag is set at the same time.
                wifiSetting.Values.Clear();
                GlobalState.SetValue<bool>("martiniWeb/WifiConnected", true);
                wifiSetting.Values.Add("true");
            }

            return true;
        }

        public void SaveRemoteSettings()
        {
            ClientSideLogger.Log(TargetOperation.Remote_Setting, UserEventType.Start, TargetType.Setting, SubType.Retrieve,
                                   new NameValuePair { Name = "comment", Value = "SwtichRemoteViewModel: SaveRemoteSettings" });
            // Sends the whole held collection, including any entry created by
            // UpdateWiFiConfiguration, for the current account and active remote.
            UserAccountDirector.SaveRemoteSettingsAsync(GlobalState.Account.Id, GlobalState.ActiveRemote.Id,
                                                        _remoteSettings, SaveRemoteSettingsCompleted, null);
        }
        /// <summary>
        /// Hides the busy indicator and moves to sync without checking responseData, so a failed
        /// save still completes the flow.
        /// </summary>
        private void SaveRemoteSettingsCompleted(ResponseData responseData)
        {
            UIStateHelper.HideBusy();

            ClientSideLogger.Log(TargetOperation.Remote_Setting, UserEventType.Start, TargetType.Setting, SubType.Message,
                                   new NameValuePair { Name = "comment", Value = "SwtichRemoteViewModel: SaveRemoteSettings Completed" });            

            NavigateToUpgradeCompleteSync();
        }

        private void NavigateToUpgradeCompleteSync()
        {
            // The upgrade mode is set before navigating, so it is already in GlobalState when
            // NavigateToSync runs with the "syncDirect" target.
            GlobalState.CurrentUpgradeFlowMode = RemoteInfoConstants.UpgradeFlowMode.SwitchRemote;
            GlobalState.NavigateToSync(this, "syncDirect");
        }
        #endregion
        #endregion
    }
}
