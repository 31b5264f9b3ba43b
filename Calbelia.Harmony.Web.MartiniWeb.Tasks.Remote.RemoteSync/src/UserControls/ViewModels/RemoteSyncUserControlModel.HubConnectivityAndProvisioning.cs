/*
 * Runs the hub-side stages of a remote sync through the shared hbusCommunicator field: pairing
 * validation, a Wi-Fi and internet check, hub provisioning, hub sync, and RF unpairing of leftover
 * pairings. Each stage subscribes a completion handler, sends an asynchronous request, and lets
 * that handler unsubscribe itself before it branches, so the stages form a chain of callbacks
 * rather than sequential calls. ValidatePairedDevices is where hbusCommunicator gets assigned, and
 * the other request methods dereference it without a null check. Outcomes are recorded through
 * SetProgressBarValue, UpdateContentStatus, SyncErrorCode, IsSyncHasError and the
 * "martiniWeb/IsSyncRepairFlow" GlobalState flag. Failures navigate to "connectRemoteAndHub" or
 * "noPair", or report an error in place.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using System;
    using System.Linq;
    using System.Windows.Browser;
    using Calbelia.Harmony.Web.Data.Access;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
    using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
    using Calbelia.Harmony.Web.Library.WFM.Core.Views;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
    using Calbelia.Harmony.Web.Library.Models.HBus;

    /// <summary>
    /// Model for the remote sync user control.
    /// </summary>
    public partial class RemoteSyncUserControlModel : ViewModel, IGuidableViewModel
    {
        /// <summary>
        /// Called when [get hub RF connectivity status completed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JsonAbstractPostResponseEventArgs"/> instance containing the event data.</param>
        private void hbusCommunicator_OnGetHubRFConnectivityStatusCompleted(
            object sender, JsonAbstractPostResponseEventArgs e)
        {
            // The handler removes itself first so that this response is handled only once. If it
            // stayed subscribed, a later RF connectivity request would run it again next to any
            // new subscription.
            this.hbusCommunicator.OnGetHubRFConnectivityStatusCompleted -=
                                    new EventHandler<JsonAbstractPostResponseEventArgs>(
                                        this.hbusCommunicator_OnGetHubRFConnectivityStatusCompleted);
            // Only RetrieveInfoSuccess moves on to the Wi-Fi check. Any other code ends this sync
            // attempt and sends the user into the repair flow.
            if (e.ErrorCode == ErrorCode.RetrieveInfoSuccess)
            {
                this.SetProgressBarValue(5);
                // This repeats what GetWifiNetworkStatus does, without its request log, and uses
                // the same 180000 argument. Subscribing before sending the request ensures a fast
                // completion is not missed.
                this.hbusCommunicator.OnGetWifiNetworkStatusCompleted +=
                    new EventHandler<JsonPostResponseEventArgs<JsonNetworkStatus>>(
                        this.hbusCommunicator_OnGetWifiNetworkStatusCompleted);
                this.hbusCommunicator.GetWifiNetworkStatus(180000);
            }
            else
            {
                // The repair flag is written before navigating, so it is already in GlobalState
                // when the "connectRemoteAndHub" view is reached.
                GlobalState.SetValue("martiniWeb/IsSyncRepairFlow", true);
                Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.TouchRemoteUpdateFailed, UserEventType.PageAction, TargetType.Web, SubType.Click, 
                    new NameValuePair() { Name = "Comment", Value = "RemoteSyncUserControlModel: Navigating to ConnectRemoteAndHubInfoView - WebURI.IsSyncRepairFlow = True" });
                this.Navigate("connectRemoteAndHub");
            }
        }

        /// <summary>
        /// Called when [get wifi network status completed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JsonPostResponseEventArgs&lt;JsonNetworkStatus&gt;"/> instance containing the event data.</param>
        private void hbusCommunicator_OnGetWifiNetworkStatusCompleted(object sender, JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            // This handler is subscribed from two places, the RF connectivity handler and
            // GetWifiNetworkStatus. Each subscription is removed here, once its response has
            // arrived.
            this.hbusCommunicator.OnGetWifiNetworkStatusCompleted -= new EventHandler<JsonPostResponseEventArgs<JsonNetworkStatus>>(this.hbusCommunicator_OnGetWifiNetworkStatusCompleted);
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.ConnectToHub, UserEventType.PageAction, TargetType.Hub, SubType.Status, 
                new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel:OnGetWifiNetworkStatusCompleted" });
            //// Check if the Wifi is connected and it has internet connectivity
            if (RemoteSyncUserControlModel.IsWiFiConnected(e))
            {
                // HasInternetConnectivity does not check ErrorCode itself. It is only reached
                // after IsWiFiConnected has confirmed RetrieveInfoSuccess and a non-null Data.
                if (RemoteSyncUserControlModel.HasInternetConnectivity(e))
                {
                    this.SetProgressBarValue(5);
                    Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.ConnectToHub, UserEventType.PageAction, TargetType.Hub, SubType.Status, 
                        new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel: WiFi & Internet Connectivity check passed" });
                    // Firmware update is the next stage only when both the Wi-Fi check and the
                    // Http check pass.
                    this.InitiateFirmwareUpdate();
                }
                else
                {
                    Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.ConnectToHub, UserEventType.PageAction, TargetType.Hub, SubType.Status, 
                        new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel: Has WiFi Connectivity but internet connectivity check failed" },
                        new NameValuePair() { Name = "Next", Value = "RemoteSyncUserControlModel: ShowInternetConnectivityErrorPopup" });
                    // The code prefix depends on the flow: guided flow gets the 2xxx codes and
                    // other flows get 3xxx. For example, Wi-Fi connected but no Http in guided
                    // flow gives "HUB2001".
                    if (this.IsGuidedFlow)
                    {
                        this.SyncErrorCode = "HUB2001";
                    }
                    else
                    {
                        this.SyncErrorCode = "HUB3001";
                    }

                    this.ShowInternetConnectivityErrorPopup(e);
                }
            }
            else
            {
                Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.ConnectToHub, UserEventType.PageAction, TargetType.Hub, SubType.Status, 
                        new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel: WiFi Connectivity check failed" },
                        new NameValuePair() { Name = "Next", Value = "RemoteSyncUserControlModel: ShowInternetConnectivityErrorPopup" });
                // Wi-Fi can fail in two ways. If retrieval succeeded but the status was not
                // "connected", a fixed HUB code is used. If retrieval itself failed, the error
                // code's text becomes SyncErrorCode.
                if (e.ErrorCode == ErrorCode.RetrieveInfoSuccess)
                {
                    if (this.IsGuidedFlow)
                    {
                        // Worked case: retrieval succeeds, ClientNetwork.Status is "disconnected",
                        // and IsGuidedFlow is true, which gives "HUB2000". The same case outside
                        // guided flow gives "HUB3000".
                        this.SyncErrorCode = "HUB2000";
                    }
                    else
                    {
                        this.SyncErrorCode = "HUB3000";
                    }
                }
                else
                {
                    this.SyncErrorCode = e.ErrorCode.ToString();
                }

                // Both Wi-Fi failure paths end here, after SyncErrorCode has been set.
                this.ShowInternetConnectivityErrorPopup(e);
            }
        }

        /// <summary>
        /// Shows the internet connectivity error popup.
        /// </summary>
        /// <param name="e">The <see cref="JsonPostResponseEventArgs&lt;JsonNetworkStatus&gt;"/> instance containing the event data.</param>
        private void ShowInternetConnectivityErrorPopup(JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            // The hub content is marked Error before the REMOTE_DISCONNECTED check, so it ends in
            // Error on every path, including the one that skips error logging.
            this.UpdateContentStatus(ContentType.Hub, DownloadContentStatus.Error);
            // ResetSyncProgressBar is raised only when it has subscribers, and with null event
            // args, so subscribers must not rely on the args.
            if (this.ResetSyncProgressBar != null)
            {
                this.ResetSyncProgressBar(this, null);
            }

            //// We dont want to log error if user has selected Don't sync option on WifiInfoView.(Sync popup)
            if (e.ErrorCode != HBusErrorCodes.REMOTE_DISCONNECTED)
            {
                // Any exception from submitting the logs is swallowed, so a logging failure cannot
                // stop the error flag and repair flag below from being set.
                try
                {
                    this.WebUserAccountDirector.SubmitUserDataLogs(Data.Web.LogType.RemoteErrors);
                }
                catch
                {
                }

                // On the REMOTE_DISCONNECTED path, IsSyncHasError and the repair flag keep the
                // values they had before this method ran.
                this.IsSyncHasError = true;            

                this.UpdateContentStatus(ContentType.Hub, DownloadContentStatus.Error);
                Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.TouchRemoteUpdateFailed, UserEventType.PageAction, TargetType.Web, SubType.Click, 
                    new NameValuePair() { Name = "Comment", Value = "RemoteSyncUserControlModel: ShowInternetConnectivityErrorPopup - WebURI.IsSyncRepairFlow = True" });
                GlobalState.SetValue("martiniWeb/IsSyncRepairFlow", true);
            }
        }

        /// <summary>
        /// Determines whether the specified event arguments has internet connectivity.
        /// </summary>
        /// <param name="e">The <see cref="JsonPostResponseEventArgs&lt;JsonNetworkStatus&gt;"/> instance containing the event data.</param>
        /// <returns>
        ///   <c>true</c> if the specified event arguments has internet connectivity; otherwise, <c>false</c>.
        /// </returns>
        private static bool HasInternetConnectivity(JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            bool hasInternetConnectivity = false;
            // With null Data or an empty ServerStatus, the result stays false. Checking Count
            // first also means FirstOrDefault cannot return a default entry.
            if (e.Data != null && e.Data.ServerStatus.Count > 0)
            {
                // Only the first ServerStatus entry decides the result. Its Value.Http flag is
                // taken as is, and any other entries are ignored.
                hasInternetConnectivity = e.Data.ServerStatus.FirstOrDefault().Value.Http;
            }

            return hasInternetConnectivity;
        }

        /// <summary>
        /// Determines whether [is wi fi connected] [the specified event arguments].
        /// </summary>
        /// <param name="e">The <see cref="JsonPostResponseEventArgs&lt;JsonNetworkStatus&gt;"/> instance containing the event data.</param>
        /// <returns>
        /// <c>true</c> if [is wi fi connected] [the specified event arguments]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsWiFiConnected(JsonPostResponseEventArgs<JsonNetworkStatus> e)
        {
            bool isWiFiConnected = false;
            // All four conditions must hold. The status comparison uses ordinary string equality,
            // so only the exact lowercase "connected" counts.
            if (e.ErrorCode == ErrorCode.RetrieveInfoSuccess && e.Data
                        != null && e.Data.ClientNetwork != null
                        && e.Data.ClientNetwork.Status == "connected")
            {
                isWiFiConnected = true;
            }

            return isWiFiConnected;
        }

        /// <summary>
        /// Gets the HBUS communicator.
        /// </summary>
        /// <returns>Returns the HBUS communicator instance</returns>
        private HBusCommunicator GetHbusCommunicator()
        {
            // An existing instance is reused. Otherwise a new one is built over RemoteCommunicator
            // but not stored here, so the caller must assign it.
            return this.hbusCommunicator ?? new HBusCommunicator(this.RemoteCommunicator);
        }

        /// <summary>
        /// Validates the Hub paired with the Account alongside with the remote that is already in the account.
        /// </summary>
        private void ValidatePairedDevices()
        {
            // ProgressValue and SetProgressBarValue are both given 5 at the start of the chain.
            this.ProgressValue = 5;
            this.SetProgressBarValue(5);            
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.Update, UserEventType.PageAction, TargetType.Hub, SubType.Request, 
                new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel: ValidatePairedDevices()" });
            // The communicator is stored so that every later stage subscribes to and unsubscribes
            // from the same instance. Removing a handler from a different instance would leave the
            // original subscription in place.
            this.hbusCommunicator = this.GetHbusCommunicator();
            this.hbusCommunicator.OnValidatePairingInfoCompleted += new EventHandler<JsonPostResponseEventArgs>(this.hbusCommunicator_OnValidatePairingInfoCompleted);
            // The result arrives in hbusCommunicator_OnValidatePairingInfoCompleted, which either
            // continues to the Wi-Fi check or navigates away.
            this.hbusCommunicator.ValidatePairingInfo();   
        }

        /// <summary>
        /// Called when IQM validate pairing completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JsonPostResponseEventArgs" /> instance containing the event data.</param>
        private void hbusCommunicator_OnValidatePairingInfoCompleted(object sender, JsonPostResponseEventArgs e)
        {
            this.hbusCommunicator.OnValidatePairingInfoCompleted -= new EventHandler<JsonPostResponseEventArgs>(this.hbusCommunicator_OnValidatePairingInfoCompleted);
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.Update, UserEventType.PageAction, TargetType.Hub, SubType.Status, 
                new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel: ValidatePairingInfoCompleted" });
            // This result is judged by IsSuccess, while most other handlers here compare ErrorCode
            // with RetrieveInfoSuccess.
            if (e.IsSuccess)
            {
                this.SetProgressBarValue(2);  
                // A valid pairing continues into the Wi-Fi and internet check through
                // GetWifiNetworkStatus.
                this.GetWifiNetworkStatus();                                
            }
            else
            {
                // INVALID_PAIRING leads to the "noPair" view. Every other failure leads to
                // "connectRemoteAndHub". Both set the repair flag first.
                if (e.ErrorCode == HBusErrorCodes.INVALID_PAIRING)
                {
                    GlobalState.SetValue("martiniWeb/IsSyncRepairFlow", true);
                    Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.TouchRemoteUpdateFailed, UserEventType.PageAction, TargetType.Web, SubType.Click, 
                        new NameValuePair() { Name = "Comment", Value = "RemoteSyncUserControlModel: Navigating to NoPariringInfoView ; WebURI.IsSyncRepairFlow = True" });
                    this.Navigate("noPair");
                }
                else
                {
                    GlobalState.SetValue("martiniWeb/IsSyncRepairFlow", true);
                    Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.TouchRemoteUpdateFailed, UserEventType.PageAction, TargetType.Web, SubType.Click, 
                        new NameValuePair() { Name = "Comment", Value = "RemoteSyncUserControlModel: Navigating to ConnectRemoteAndHubInfoView  WebURI.IsSyncRepairFlow = True" });
                    this.Navigate("connectRemoteAndHub");
                }
            }
        }

        /// <summary>
        /// Clears the JRF pairing from hub.
        /// </summary>
        public void ClearJRFPairingFromHub()
        {
            // The work is queued through SmartDispatcher, so the busy indicator, the subscription
            // and the request all run inside that queued action.
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.ShowBusy();
                this.hbusCommunicator.OnInitiateRFUnPairingCompleted += new EventHandler<JsonAbstractPostResponseEventArgs>(this.hBusCommunicator_OnJuniperUnpairFromHubCompleted);
                // jrfSlotToUnpair must already be set, and hbusCommunicator must already be
                // assigned, because it is dereferenced here without a check.
                this.hbusCommunicator.InitiateRFUnPairing(this.jrfSlotToUnpair, "99");
            });            
        }

        /// <summary>
        /// Called when HBusCommunicator unpair from hub completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JsonAbstractPostResponseEventArgs" /> instance containing the event data.</param>
        private void hBusCommunicator_OnJuniperUnpairFromHubCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            // Both unpair flows share OnInitiateRFUnPairingCompleted, and each handler removes
            // only itself.
            this.hbusCommunicator.OnInitiateRFUnPairingCompleted -= new EventHandler<JsonAbstractPostResponseEventArgs>(this.hBusCommunicator_OnJuniperUnpairFromHubCompleted);
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.TouchRemoteUpdateFailed, UserEventType.PageAction, TargetType.HubConnection, SubType.Request, 
                new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel : hBusCommunicator_OnJuniperUnpairFromHubCompleted" });
            // The handler does not inspect e. This path ends on "noPair" with the repair flag set,
            // whatever result code came back.
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();
                // Pending deferred actions are cancelled before the view changes, so none of them
                // runs after the user has left the sync view.
                DeferredExecutionManager.CancelAllDeferredActions();
                // The unsupported-pairing alert is closed and the sync error flag is cleared
                // before navigating.
                this.IsUnsupportedPairingInJRFHubAlertPopupOpen = false;
                this.IsSyncHasError = false;
                GlobalState.SetValue("martiniWeb/IsSyncRepairFlow", true);
                Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.TouchRemoteUpdateFailed, UserEventType.PageAction, TargetType.Web, SubType.Click, 
                    new NameValuePair() { Name = "Comment", Value = "RemoteSyncUserControlModel: Navigating to NoPariringInfoView ; WebURI.IsSyncRepairFlow = True" });
                this.Navigate("noPair"); 
            });
        }

        /// <summary>
        /// Clears the sprite pairing from JRF hub.
        /// </summary>
        public void ClearSpritePairingFromJRFHub()
        {
            // This mirrors ClearJRFPairingFromHub. It sends spriteSlotToUnpair with its own fixed
            // second argument and uses its own completion handler.
            SmartDispatcher.BeginInvoke(() =>
                {
                    UIStateHelper.ShowBusy();
                    this.hbusCommunicator.OnInitiateRFUnPairingCompleted += new EventHandler<JsonAbstractPostResponseEventArgs>(this.hBusCommunicator_OnSpriteUnPairingFromJRFHubCompleted);
                    this.hbusCommunicator.InitiateRFUnPairing(this.spriteSlotToUnpair, "98");
                });            
        }

        /// <summary>
        /// Called when HBusCommunicator sprite unpairing from JRF hub completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JsonAbstractPostResponseEventArgs"/> instance containing the event data.</param>
        private void hBusCommunicator_OnSpriteUnPairingFromJRFHubCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            this.hbusCommunicator.OnInitiateRFUnPairingCompleted -= new EventHandler<JsonAbstractPostResponseEventArgs>(this.hBusCommunicator_OnSpriteUnPairingFromJRFHubCompleted);
            // Success clears the alert and the error flag and then restarts the Wi-Fi check, which
            // rejoins the normal sync chain.
            if (e.ErrorCode == ErrorCode.RetrieveInfoSuccess)
            {
                Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.TouchRemoteUpdateFailed, UserEventType.PageAction, TargetType.HubConnection, SubType.Request, 
                    new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel : hBusCommunicator_OnSpriteUnPairingFromJRFHubCompleted - Sprite pairing successfully removed from JRF hub" });
                UIStateHelper.HideBusy();
                this.IsUnsupportedPairingInJRFHubAlertPopupOpen = false;
                this.IsSyncHasError = false;
                this.GetWifiNetworkStatus();
            }
            else
            {
                Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.TouchRemoteUpdateFailed, UserEventType.PageAction, TargetType.HubConnection, SubType.Request, 
                    new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel : hBusCommunicator_OnSpriteUnPairingFromJRFHubCompleted - Unpairing sprite from JRF hub Failed..!!!" });
                // On failure, only the busy indicator is hidden.
                // IsUnsupportedPairingInJRFHubAlertPopupOpen and IsSyncHasError stay as they were.
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// Gets the wifi network status.
        /// </summary>
        private void GetWifiNetworkStatus()
        {
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.ConnectToHub, UserEventType.PageAction, TargetType.Hub, SubType.Request, 
                new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel:GetWifiNetworkStatus" });
            // The handler is subscribed before the request is sent, and it removes itself when the
            // response arrives. Calling this again after that does not leave two handlers
            // attached.
            this.hbusCommunicator.OnGetWifiNetworkStatusCompleted += new EventHandler<JsonPostResponseEventArgs<JsonNetworkStatus>>(this.hbusCommunicator_OnGetWifiNetworkStatusCompleted);
            this.hbusCommunicator.GetWifiNetworkStatus(180000);
        }

        /// <summary>
        /// Provisions hub.
        /// </summary>
        private void ProvisionHub()
        {
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.Update, UserEventType.PageAction, TargetType.Hub, SubType.Request, 
                new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel:ProvisionHub as Hub" });
            // Mobile setup goes through an account setup session, with StartSetupSession_Completed
            // as its callback. Every other case provisions the hub directly.
            if (this.IsMobileSetupEnabled())
            {                
                var account = GlobalState.Account;
                // This reads account.Id.Value, so GlobalState.Account and its Id must be non-null
                // in this branch.
                this.AccountManager.StartSetupSessionAsync(account.Id.Value.ToString(), "SilverlightWebClient", "0", this.StartSetupSession_Completed, null);
            }
            else
            {
                this.ProvisionHubInHubMode();
            }
        }

        /// <summary>
        /// Determines whether mobile setup is enabled.
        /// </summary>
        /// <returns>
        /// return true if setup using mobile is enabled and false if it is disable.
        /// </returns>
        private bool IsMobileSetupEnabled()
        {
            // All three conditions must hold: guided flow, the O5MobileSetup capability (false is
            // passed as the second argument), and IsHarmonyTouchPlus.
            return this.IsGuidedFlow && GlobalState.Product.HasCapability(Data.Web.SupportedCapability.O5MobileSetup, false)
                && GlobalState.IsHarmonyTouchPlus();
        }

        /// <summary>
        /// Provisions hub in hub mode.
        /// </summary>
        private void ProvisionHubInHubMode()
        {
            // The remote's RF details come from the value stored in GlobalState under
            // "martiniWeb/RemoteDeviceInfo".
            JsonDeviceInfo remoteDevicInfo = GlobalState.GetValue<JsonDeviceInfo>("martiniWeb/RemoteDeviceInfo");
            // Because && binds tighter than ||, the first branch runs in two cases. One is when
            // there is an active unit whose Guid matches no account remote's ComputedProductSerial
            // and the device info is present. The other is when
            // GlobalState.IsTouchOrUltimateOneUpgradeFlow is true on its own.
            if (this.RemoteCommunicator != null && this.RemoteCommunicator.ActiveUnit != null && !GlobalState.Account.Remotes.Any(r => !string.IsNullOrEmpty(r.ComputedProductSerial) && r.ComputedProductSerial.Equals(this.RemoteCommunicator.ActiveUnit.Guid)) && remoteDevicInfo != null
                || GlobalState.IsTouchOrUltimateOneUpgradeFlow)
            {
                // The active unit is registered in Surface mode, with RFID and EquadID copied from
                // the stored device info. Hub provisioning then continues in
                // OnAddRemoteAsSurfaceCompleted.
                var remoteInfo = this.ConvertUnitToRemoteInfo(this.RemoteCommunicator.ActiveUnit);
                remoteInfo.RFID = remoteDevicInfo.RFID;
                remoteInfo.RFEquadID = remoteDevicInfo.EquadID;
                remoteInfo.Mode = (int)Data.Web.RemoteMode.Surface;
                this.WebRemoteManager.AddRemoteByMode(remoteInfo, this.OnAddRemoteAsSurfaceCompleted, null);
                // The return stops provisioning from starting twice, once here and once in the
                // add-remote callback.
                return;
            }

            // Hub content is marked Downloading before the provision request, and the completion
            // handler later moves it to Completed or reports an error.
            this.UpdateContentStatus(ContentType.Hub, DownloadContentStatus.Downloading);
            this.hbusCommunicator.OnHubProvisionCompleted += new EventHandler<JsonPostResponseEventArgs<ProvisionInfo>>(this.hbusCommunicator_OnHubProvisionCompleted);
            this.hbusCommunicator.InitiateHubProvision(Data.Web.RemoteMode.Hub, 180000);
        }

        /// <summary>
        /// Neither remoteId nor responseData is inspected. Hub provisioning starts exactly as in
        /// ProvisionHubInHubMode once the add call returns.
        /// </summary>
        private void OnAddRemoteAsSurfaceCompleted(Data.Web.RemoteId remoteId, ResponseData responseData)
        {
            this.UpdateContentStatus(ContentType.Hub, DownloadContentStatus.Downloading);
            this.hbusCommunicator.OnHubProvisionCompleted += new EventHandler<JsonPostResponseEventArgs<ProvisionInfo>>(this.hbusCommunicator_OnHubProvisionCompleted);
            this.hbusCommunicator.InitiateHubProvision(Data.Web.RemoteMode.Hub, 180000);
        }

        /// <summary>
        /// Called when [hub provision completed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="JsonPostResponseEventArgs&lt;ProvisionInfo&gt;"/> instance containing the event data.</param>
        private void hbusCommunicator_OnHubProvisionCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> args)
        {
            this.hbusCommunicator.OnHubProvisionCompleted -= new EventHandler<JsonPostResponseEventArgs<ProvisionInfo>>(this.hbusCommunicator_OnHubProvisionCompleted);
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.Update, UserEventType.PageAction, TargetType.Hub, SubType.Status, 
                new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel:OnHubProvisionCompleted" });
            // Three things are required to continue: a success code, non-null args and non-null
            // Data. Anything else is reported through LogSyncError for the Hub content type.
            if (args.ErrorCode == ErrorCode.RetrieveInfoSuccess && args != null && args.Data != null)
            {
                this.SetProgressBarValue(5);
                // ActiveRemoteId goes through Convert.ToInt64 and is stored for later stages. For
                // example, a value of "1234" becomes 1234.
                this.hubRemoteId = Convert.ToInt64(args.Data.ActiveRemoteId);                
                this.UpdateContentStatus(ContentType.Hub, DownloadContentStatus.Completed);
                // The hub is marked Completed only after the id is stored, and then hub sync
                // starts.
                this.InitiateHubSync();                
            }
            else
            {
                // The handler name is passed so that the logged error shows which stage failed.
                this.LogSyncError(ContentType.Hub, args, "hbusCommunicator_OnHubProvisionCompleted");
            }
        }

        /// <summary>
        /// Performs MVC/PVC and Hub sync
        /// </summary>
        private void InitiateHubSync()
        {
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.HubSync, UserEventType.PageAction, TargetType.Hub, SubType.Request, 
                new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel:InitiateHubSync" });
            // SetProgressBarValue gets 10 here, more than the other stages in this file pass.
            this.SetProgressBarValue(10);
            this.UpdateContentStatus(ContentType.HubSync, DownloadContentStatus.Downloading);
            this.hbusCommunicator.OnInitiateHubSyncCompleted += new EventHandler<JsonAbstractPostResponseEventArgs>(this.hbusCommunicator_OnInitiateHubSyncCompleted);
            // The result arrives in hbusCommunicator_OnInitiateHubSyncCompleted, which marks
            // HubSync Completed or reports an error.
            this.hbusCommunicator.InitiateHubSync(null, null, 0);
        }

        /// <summary>
        /// Called when [initiate hub sync completed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JsonAbstractPostResponseEventArgs"/> instance containing the event data.</param>
        private void hbusCommunicator_OnInitiateHubSyncCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.HubSync, UserEventType.PageAction, TargetType.Hub, SubType.Status, 
                new NameValuePair() { Name = "comment", Value = "RemoteSyncUserControlModel:OnInitiateHubSyncCompleted" });
            // In this handler, logging happens before the self-unsubscribe, which is the opposite
            // order to the other handlers. The handler is still removed before it branches.
            this.hbusCommunicator.OnInitiateHubSyncCompleted -= new EventHandler<JsonAbstractPostResponseEventArgs>(this.hbusCommunicator_OnInitiateHubSyncCompleted);

            if (e.ErrorCode == ErrorCode.RetrieveInfoSuccess)
            {
                this.SetProgressBarValue(5);
                this.UpdateContentStatus(ContentType.HubSync, DownloadContentStatus.Completed); 
                // A successful hub sync leads on to provisioning the remote as a surface, which is
                // the next stage of the chain.
                this.ProvisionRemoteAsSurface();                
            }
            else
            {
                // A failed hub sync is reported under the HubSync content type, so it is kept
                // apart from provisioning errors.
                this.LogSyncError(ContentType.HubSync, e, "hbusCommunicator_OnInitiateHubSyncCompleted");
            }
        }
    }
}
