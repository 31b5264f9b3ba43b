using System;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver.UnitProperties;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    /// <summary>
    /// Checks whom the connected hub is provisioned to, and adds a hub that is on Wi-Fi to the
    /// signed-in account. Views take a fresh controller from the ServiceLocator and give it their
    /// State; results arrive through GetProvisionInfoCompleted and ProvisionCompleted.
    /// </summary>
    public class ProvisionController
    {
        private HBusCommunicator m_HBusCommunicator;

        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        public StateList State { get; set; }

        /// <summary>
        /// Raised once the hub's provision info has been read.
        /// </summary>
        public event EventHandler<DSOperationCompletedEventArgs> GetProvisionInfoCompleted;

        /// <summary>
        /// Raised when a provisioning check or the adding of the hub to the account has finished.
        /// </summary>
        public event EventHandler<DSOperationCompletedEventArgs> ProvisionCompleted;

        /// <summary>
        /// Reads the hub's provision info. "/martiniWeb/isprovisionedhub" is set true when the hub
        /// is provisioned to an account other than the signed-in one.
        /// </summary>
        public void ValidateProvisioning(IRemoteCommunicator remoteCommunicator)
        {
            ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "ProvisionController:ValidateProvisioning" });
            m_HBusCommunicator = new HBusCommunicator(remoteCommunicator ?? RemoteCommunicator);
            m_HBusCommunicator.OnGetHubProvisionInfoCompleted += HBusCommunicator_OnGetHubProvisionInfoCompleted;
            m_HBusCommunicator.GetHubProvisionInfo();
        }

        private void HBusCommunicator_OnGetHubProvisionInfoCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> e)
        {
            m_HBusCommunicator.OnGetHubProvisionInfoCompleted -= HBusCommunicator_OnGetHubProvisionInfoCompleted;

            bool success = e.ErrorCode == 200;
            bool provisionedToOther = success && e.Data != null && !string.IsNullOrEmpty(e.Data.AccountId)
                && (GlobalState.Account == null || GlobalState.Account.Id == null || !e.Data.AccountId.Equals(GlobalState.Account.Id.Value.ToString()));
            GlobalState.SetValue<bool>("/martiniWeb/isprovisionedhub", provisionedToOther);

            var args = new DSOperationCompletedEventArgs { Success = success, IsAlreadyProvisioned = provisionedToOther };
            RaiseGetProvisionInfoCompleted(args);
            RaiseProvisionCompleted(args);
        }

        /// <summary>
        /// Asks the hub for its Wi-Fi status; a connected hub is then added to the signed-in
        /// account. ProvisionCompleted tells whether Wi-Fi was connected and the hub was added.
        /// </summary>
        public void CheckWifiStatusAndAddRemoteToAccount()
        {
            ClientSideLogger.Log(TargetOperation.HBusAddRemote, UserEventType.Operation, TargetType.Redesign, SubType.Start, new NameValuePair { Name = "Comment", Value = "ProvisionController:CheckWifiStatusAndAddRemoteToAccount" });
            RemoteCommunicator.GetWifiStatusCompleted += RemoteCommunicator_GetWifiStatusCompleted;
            RemoteCommunicator.BeginGetWifiNetworkStatus();
        }

        private void RemoteCommunicator_GetWifiStatusCompleted(object sender, GetWifiStatusCompletedEventArgs e)
        {
            RemoteCommunicator.GetWifiStatusCompleted -= RemoteCommunicator_GetWifiStatusCompleted;

            bool wifiConnected = e != null && e.WifiNetwork != null && e.WifiNetwork.ConnectionStatus == ConnectionStatus.connected;
            if (!wifiConnected || RemoteCommunicator.ActiveUnit == null || GlobalState.Account == null || GlobalState.Account.Id == null)
            {
                RaiseProvisionCompleted(new DSOperationCompletedEventArgs { Success = false, WifiConnected = wifiConnected });
                return;
            }

            RemoteInfo remoteInfo = GlobalState.ConvertUnitToRemoteInfo(RemoteCommunicator.ActiveUnit);
            UserAccountDirector.AddRemoteToAccountAsync(remoteInfo, AddRemoteToAccountCompleted, null);
        }

        private void AddRemoteToAccountCompleted(RemoteId remoteId, ResponseData response)
        {
            bool success = response != null && response.Error == null && !response.Cancelled && remoteId != null;
            RaiseProvisionCompleted(new DSOperationCompletedEventArgs
            {
                Success = success,
                WifiConnected = true,
                AccountDetailsSuccess = success,
                AccountProductDetailsSucess = success,
                RemoteId = remoteId
            });
        }

        private void RaiseGetProvisionInfoCompleted(DSOperationCompletedEventArgs args)
        {
            if (GetProvisionInfoCompleted != null)
            {
                GetProvisionInfoCompleted(this, args);
            }
        }

        private void RaiseProvisionCompleted(DSOperationCompletedEventArgs args)
        {
            if (ProvisionCompleted != null)
            {
                ProvisionCompleted(this, args);
            }
        }
    }
}
