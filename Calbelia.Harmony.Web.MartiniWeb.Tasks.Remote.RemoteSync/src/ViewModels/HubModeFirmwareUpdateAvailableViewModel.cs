/*
 * Runs the screen that waits for a remote to be plugged in and ready before a hub-mode firmware
 * update goes on. Activated checks readiness once, then subscribes to the communicator's plug
 * events so the two bound flags follow the device, and Deactivated removes those subscriptions.
 * Next moves on only while the upgrade-flow flag in global state is set, and Cancel clears that
 * flag.
 */
using System;
using System.Linq;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    public class HubModeFirmwareUpdateAvailableViewModel :ViewModel
    {
        #region Class Member Declarations

        /// <summary>
        /// Ninject fills this field. It must be set before Activated runs, because HookRemoteEvents
        /// uses it without the null check that the readiness test makes.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator;

        private const string imagePrefix = "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/";

        private bool m_IsRemoteConnected;
        private bool m_IsNextButtonEnabled;
        #endregion

        #region Properties

        public bool IsRemoteConnected
        {
            get { return m_IsRemoteConnected; }
            set
            {
                m_IsRemoteConnected = value;
                RaisePropertyChanged("IsRemoteConnected");
            }
        }

        public bool IsNextButtonEnabled
        {
            get { return m_IsNextButtonEnabled; }
            set
            {
                m_IsNextButtonEnabled = value;
                RaisePropertyChanged("IsNextButtonEnabled");
            }

        }

        public string RemoteImagePath
        {
            get
            {
                // The path is computed on each read by exact string match on the product
                // identifier. For example, "112" gives imagePrefix +
                // "ConnectRemoteImage_Elite.png", and any other value gives the default image.
                if (GlobalState.Product.ProductIdentifier.Equals("112") || GlobalState.Product.ProductIdentifier.Equals("106.111"))
                {
                    return imagePrefix + "ConnectRemoteImage_Elite.png";
                }
                else
                {
                    return imagePrefix + "ConnectRemoteImage.png";
                }
            }
        }

        #endregion

        #region Constructors

        public HubModeFirmwareUpdateAvailableViewModel()
        {

        }

        #endregion

        #region Base Class Overrides

        protected override void Activated()
        {
            base.Activated();

            // IsRemoteConnected is always set to the inverse of readiness, so exactly one of the
            // two flags is true after this line and after each UnitInitialized.
            IsNextButtonEnabled = IsRemotePluggedAndReadyForSync();
            IsRemoteConnected = !IsNextButtonEnabled;
            
            // Handlers are attached after the first check so that later initializations re-check
            // readiness. Deactivated must run to detach them.
            HookRemoteEvents();
        }

        protected override void Deactivated()
        {
            UnHookremoteEvents();
            base.Deactivated();
        }

        #endregion

        #region Private Helpers

        private bool IsRemotePluggedAndReadyForSync()
        {
            // Zero means no skin has been found yet. In that configuration the first account
            // remote whose HubRemoteId equals the active remote's id and whose RFEquadID converts
            // to the listed value supplies its GlobalRemoteSkinId. If nothing matches or that id
            // is zero, the active remote's own SkinId is used.
            int remoteSkinId = 0;
            if (GlobalState.IsHarmonyUltimateConfiguration && GlobalState.Account != null && GlobalState.ActiveRemote != null)
            {
                var hubRemote = GlobalState.Account.Remotes.Where(r => r.HubRemoteId.HasValue
                                                            && r.HubRemoteId == Convert.ToInt64(GlobalState.ActiveRemote.Id.Value)
                                                            && !string.IsNullOrEmpty(r.RFEquadID)
                                                            && Convert.ToInt32(r.RFEquadID) == 16417).FirstOrDefault();
                if (hubRemote != null)
                {
                    remoteSkinId = hubRemote.GlobalRemoteSkinId;
                }
            }
            
            if(remoteSkinId == 0 && GlobalState.ActiveRemote != null)
            {
                remoteSkinId = GlobalState.ActiveRemote.SkinId; ;
            }

            // The remote counts as ready only when a unit is attached, its Skin text parses to the
            // resolved skin id, and it is neither locked nor banished. The result is false
            // whenever ActiveRemote is null.
            return RemoteCommunicator != null
                && RemoteCommunicator.ActiveUnit != null            
                && GlobalState.ActiveRemote != null
                && int.Parse(RemoteCommunicator.ActiveUnit.Skin) == remoteSkinId
                && !RemoteCommunicator.IsRemoteLocked
                && !RemoteCommunicator.IsRemoteBanished;

        }

        private void HookRemoteEvents()
        {
            RemoteCommunicator.UnitInitialized += new EventHandler<RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);
            RemoteCommunicator.UnitUnPlugged += new EventHandler(RemoteCommunicator_UnitUnPlugged);
        }

        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            IsNextButtonEnabled = IsRemotePluggedAndReadyForSync();
            IsRemoteConnected = !IsNextButtonEnabled;
        }

        private void UnHookremoteEvents()
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            RemoteCommunicator.UnitInitialized -= new EventHandler<RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);
            RemoteCommunicator.UnitUnPlugged -= new EventHandler(RemoteCommunicator_UnitUnPlugged);
        }

        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            IsRemoteConnected = true;
            IsNextButtonEnabled = false;
        }

        #endregion

        #region Public Methods

        public void NextButtonAction()
        {
            // When the flag is false the click is ignored. Otherwise WifiConnected is recorded as
            // true before navigating.
            if((GlobalState.GetValue<bool>("martiniWeb/IsHubModeFirmwareUpgradeFlow")))
            {
                GlobalState.SetValue<bool>("martiniWeb/WifiConnected", true);
                Navigate("next");
            }
        }

        public void CancelButtonAction()
        {
            // Clearing the flag makes a later Next on this screen do nothing. The rollback flag is
            // reset here, while Done on the completion screen sets it.
            GlobalState.SetValue<bool>("martiniWeb/IsHubModeFirmwareUpgradeFlow", false);
            GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = false;
            Navigate("cancel");
        }

        #endregion
    }
}
