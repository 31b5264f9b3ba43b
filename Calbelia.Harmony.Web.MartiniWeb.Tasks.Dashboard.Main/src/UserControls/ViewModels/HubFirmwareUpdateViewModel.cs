/*
 * Shows a hub firmware download link and runs the firmware update when it is clicked. On load, the
 * view model re-subscribes to the injected RemoteCommunicator's initialize, unplug and
 * operation-complete events and sets the link's visibility from the active unit. The link is
 * visible only for a unit whose Skin equals "97" on a product with USB_UPDATE_CAPABLE. A click
 * starts UpdateProvisionSupportedRemote on a RemoteUpdateManager that is built on first use, and
 * shows the busy indicator. The handlers share the global flag /martiniweb/HubFirmwareDownloading:
 * it is set while an update runs so that an unplug does not hide the link, and completion clears
 * it on the dispatcher.
 */
using System;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Data.Web;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Messages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    public class HubFirmwareUpdateViewModel : ViewModel
    {
        [Inject]
        public RemoteCommunicator RemoteCommunicator
        {
            get;
            set;
        }

        [Inject]
        public IWebRemoteManager WebRemoteManager
        {
            get;
            set;
        }

        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector
        {
            get;
            set;
        }
        [Inject]
        public IWebCompileManager WebCompileManager
        {
            get;
            set;
        }

        protected RemoteUpdateManager m_RemoteUpdateManager;
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                // Built on first read from the injected services, so it must not be read before
                // injection has set them. It gets null as the second constructor argument and
                // false as the last.
                if (m_RemoteUpdateManager == null)
                    m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, null, WebRemoteManager, WebUserAccountDirector, WebCompileManager, false);

                return m_RemoteUpdateManager;
            }
            set
            {
                m_RemoteUpdateManager = value;
            }
        }
        public void HubFirmwareUpdateUserControlLoaded()
        {
            // Unsubscribing before subscribing keeps repeated loads from attaching each handler
            // more than once.
            UnRegisterEvent();
            RegisterEvent();
            // Sets the starting link state from the unit that is already active, or hides the link
            // when there is none.
            SetHubFirmwareDownloadLinkVisibility(RemoteCommunicator !=null ? RemoteCommunicator.ActiveUnit : null);
        }

        private void UnRegisterEvent()
        {
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            RemoteCommunicator.RemoteOperationComplete -= RemoteCommunicator_RemoteOperationComplete;
        }

        private void RegisterEvent()
        {
            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
            RemoteCommunicator.RemoteOperationComplete += RemoteCommunicator_RemoteOperationComplete;
        }

        protected override void Deactivated()
        {
            // Deactivation detaches the three communicator handlers. The RemoteUpdateManager
            // subscription is not touched here.
            UnRegisterEvent();
        }

        void RemoteCommunicator_RemoteOperationComplete(object sender, RemoteOperationCompleteEventArgs e)
        {
            // The handler detaches itself, so it runs once per subscription until the control is
            // loaded again.
            RemoteCommunicator.RemoteOperationComplete -= RemoteCommunicator_RemoteOperationComplete;
            HideSpinner();
           
            // The completion message appears only when the active unit has Skin "97". MessageBox
            // is called through SmartDispatcher so that it runs on the UI thread.
            if ((RemoteCommunicator != null) && (RemoteCommunicator.ActiveUnit != null) && RemoteCommunicator.ActiveUnit.Skin.Equals("97"))
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    MessageBox.Show("Firmware update is complete.");
                });
            }
            
        }
        private void HideSpinner()
        {
            
                // Clearing the flag and hiding the busy indicator go through the dispatcher, so
                // both happen on the UI thread even when the event is raised elsewhere.
                SmartDispatcher.BeginInvoke(() =>
                {
                    GlobalState.SetValue("/martiniweb/HubFirmwareDownloading", false);
                    UIStateHelper.HideBusy();
                });
        }
        
        void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            // Skip setting the visibility if we are in the middle of a dowload update,
            // update will be unplugged and plugged back in.
            if (!GlobalState.GetValue<bool>("/martiniweb/HubFirmwareDownloading"))
            {
                SetHubFirmwareDownloadLinkVisibility(null);
            }
        }

        void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            // A null argument hides the link, the same as a unit that fails the checks.
            SetHubFirmwareDownloadLinkVisibility(e != null ? e.Unit : null);
        }

        private Visibility m_IsHubFirmwareDownloadLinkVisible;
        public Visibility IsHubFirmwareDownloadLinkVisible
        {
            get { return m_IsHubFirmwareDownloadLinkVisible; }
            set {
                m_IsHubFirmwareDownloadLinkVisible = value;
                RaisePropertyChanged("IsHubFirmwareDownloadLinkVisible");
            }
        }

        private void SetHubFirmwareDownloadLinkVisibility(IUnit activiteUnit)
        {
            // The else branch also clears the downloading flag, so any unit that fails the checks
            // ends a pending download state.
            if ((activiteUnit != null) && (activiteUnit.Skin.Equals("97")) && (GlobalState.Product.HasCapability(SupportedCapability.USB_UPDATE_CAPABLE)))
            {
                IsHubFirmwareDownloadLinkVisible = Visibility.Visible;
            }
            else
            {
                GlobalState.SetValue("/martiniweb/HubFirmwareDownloading", false);
                IsHubFirmwareDownloadLinkVisible = Visibility.Collapsed;
            } 
        }

        public void DownloadHubFirmware_Click(object sender, RoutedEventArgs e)
        {
            // The check itself writes the downloading flag. A failed check leaves the flag false
            // and starts nothing.
            if (IsHubConnectedInHarmonyTouchPlusAccount())
            {
                // Each successful click adds a handler, which removes itself when the upgrade
                // completes.
                RemoteUpdateManager.OnFirmwareUpgradeCompleted += new System.EventHandler<FirmwareEventArgs>(RemoteUpdateManager_OnFirmwareUpgradeCompleted);

                // Set flag so we will not set its visibility to collapse to unhide its link later
                GlobalState.SetValue("/martiniweb/HubFirmwareDownloading", true);
                // The busy indicator shown next is hidden by HideSpinner in either completion
                // handler.
                RemoteUpdateManager.UpdateProvisionSupportedRemote(true);
                UIStateHelper.ShowBusy();
            }
        }

        void RemoteUpdateManager_OnFirmwareUpgradeCompleted(object sender, FirmwareEventArgs e)
        {
            // Removing a new delegate for the same method on the same instance detaches the
            // handler added in DownloadHubFirmware_Click, because delegate equality compares both
            // target and method.
            RemoteUpdateManager.OnFirmwareUpgradeCompleted -= new System.EventHandler<FirmwareEventArgs>(RemoteUpdateManager_OnFirmwareUpgradeCompleted);
            HideSpinner();
           
            if ((RemoteCommunicator != null) && (RemoteCommunicator.ActiveUnit != null) && RemoteCommunicator.ActiveUnit.Skin.Equals("97"))
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    MessageBox.Show("No updates available.");
                });
            }
            
        }

        #region Private Methods
        /// <summary>
        /// Applies the same test as SetHubFirmwareDownloadLinkVisibility to the communicator's
        /// active unit, and stores the outcome in the downloading flag before returning it.
        /// </summary>
        private bool IsHubConnectedInHarmonyTouchPlusAccount()
        {
            bool flag = false;
            if ((RemoteCommunicator.ActiveUnit != null) && (RemoteCommunicator.ActiveUnit.Skin.Equals("97")) && (GlobalState.Product.HasCapability(SupportedCapability.USB_UPDATE_CAPABLE)))
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            GlobalState.SetValue("/martiniweb/HubFirmwareDownloading", flag);
            return flag;
        }
        #endregion
    }
}
