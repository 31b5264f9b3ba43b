/*
 * Backs the dashboard's sync control by tracking the current account, whether it needs a sync,
 * whether any devices exist and when the active remote last synced. Each state-list change reloads
 * the account from "/martiniWeb/account", subscribes to that account's PropertyChanged, refreshes
 * the last sync time and the device flag, copies SyncRequired, and raises SyncRequiredChanged.
 * After that, Account_PropertyChanged forwards SyncRequired changes on the account to
 * SyncRequiredChanged, and a DeviceCollectionChangedMessage from Messenger refreshes HasDevices.
 */
using System;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public class HarmonyLinkSyncUserControlModel : ViewModel
    {
        #region Events

        /// <summary>
        /// Carries the account's SyncRequired value and is raised on each state-list change and
        /// whenever the subscribed account reports a SyncRequired change.
        /// </summary>
        public event EventHandler<EventArgs<bool>> SyncRequiredChanged;

        #endregion
        #region Properties
        private bool m_SyncRequire;
        /// <summary>
        /// Gets or sets a value indicating whether SyncRequire.
        /// </summary>
        /// <value>
        ///   <c>true</c> if sync require; otherwise, <c>false</c>.
        /// </value>
        public bool SyncRequire
        {
            get { return m_SyncRequire; }
            set
            {
                if (m_SyncRequire != value)
                {
                    m_SyncRequire = value;
                    RaisePropertyChanged("SyncRequire");
                }
            }
        }

        private bool m_HasDevices;
        /// <summary>
        /// Gets or sets a value indicating whether this instance has devices.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has devices; otherwise, <c>false</c>.
        /// </value>
        public bool HasDevices
        {
            get { return m_HasDevices; }
            set
            {
                if (m_HasDevices != value)
                {
                    m_HasDevices = value;
                    RaisePropertyChanged("HasDevices");
                }
            }
        }

        Account m_CurrentAccount;
        /// <summary>
        /// Gets or sets the account.
        /// </summary>
        /// <value>The account.</value>
        public Account CurrentAccount
        {
            get { return m_CurrentAccount; }
            set
            {
                // This is a reference comparison, so reassigning the same account skips both the
                // unsubscribe and the resubscribe, and the handler is never attached twice to one
                // account.
                if (m_CurrentAccount != value)
                {
                    // Detaching from the previous account keeps its later changes from raising
                    // SyncRequiredChanged for an account that is no longer current.
                    if (m_CurrentAccount != null)
                    {
                        // disconnect from existing
                        m_CurrentAccount.PropertyChanged -= new PropertyChangedEventHandler(Account_PropertyChanged);
                    }

                    // save and subscribe
                    m_CurrentAccount = value;
                    m_CurrentAccount.PropertyChanged += new PropertyChangedEventHandler(Account_PropertyChanged);
                    RaisePropertyChanged("CurrentAccount");
                }
            }
        }

        private DateTime m_LastSyncTime;
        /// <summary>
        /// This property is used to get/set the Last SyncTime.
        /// </summary>       
        public DateTime LastSyncTime
        {
            get { return m_LastSyncTime; }
            set
            {
                if (m_LastSyncTime != value)
                {
                    m_LastSyncTime = value;
                    RaisePropertyChanged("LastSyncTime");
                }
            }
        }

        private string m_SyncNeededTooltip;
        public string SyncNeededTooltip
        {
            get { return m_SyncNeededTooltip; }
            set
            {
                if (m_SyncNeededTooltip != value)
                {
                    m_SyncNeededTooltip = value;
                    RaisePropertyChanged("SyncNeededTooltip");
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// To update the last sync date time on UI.
        /// </summary>
        public void NotifyLastSyncDateTimeOnUI()
        {
            // Raises the notification without touching the value, so bindings re-read LastSyncTime
            // even in cases where the setter's equality check would have suppressed it.
            RaisePropertyChanged("LastSyncTime");
        }

        #endregion

        #region Constructor
        public HarmonyLinkSyncUserControlModel()
        {
            Messenger.Subscribe<DeviceCollectionChangedMessage>(HandleDeviceCollectionChanged);

            // The tooltip text is chosen once, here, from IsActiveRemoteRevue, and later
            // state-list changes do not re-run this choice.
            InitializeResources();
            RaiseSyncRequiredChanged(new EventArgs<bool>(false));
        }

        private void InitializeResources()
        {
            if (GlobalState.IsActiveRemoteRevue())
            {
                // if active remote revue we need to use different string resources
                SyncNeededTooltip = string.Format(Resources.Tasks_Dashboard_Main_HarmonyLinkSyncUserControl.SyncNeededTooltip_HarmonyLink);
            }
            else
            {
                SyncNeededTooltip = string.Format(Resources.Tasks_Dashboard_Main_HarmonyLinkSyncUserControl.SyncNeededTooltip);
            }
        }

        #endregion

        public void HandleDeviceCollectionChanged(DeviceCollectionChangedMessage obj)
        {
            SetSyncButtonState();
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();

            // The account must be assigned before SyncRequire is read below, because that line
            // reads CurrentAccount.
            CurrentAccount = GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");
            RetrieveLastSyncDate();
            SetSyncButtonState();
            // SyncRequire is refreshed only here, while Account_PropertyChanged forwards later
            // changes through the event and leaves this bound property as it was.
            SyncRequire = CurrentAccount.SyncRequired;
            RaiseSyncRequiredChanged(new EventArgs<bool>(SyncRequire));
        }

        #region Dashboard
        private void SetSyncButtonState()
        {
            // Reads GlobalState.Account rather than CurrentAccount, so the flag follows the global
            // account's device list, and a count of zero sets it to false.
            HasDevices = GlobalState.Account.Devices.Count > 0;
        }

        #endregion

        #region Last Sync UI

        protected void RetrieveLastSyncDate()
        {
            // Convert.ToDateTime yields DateTime.MinValue when given null. Because the setter
            // compares values, an unchanged date raises no notification, and
            // NotifyLastSyncDateTimeOnUI can force one.
            LastSyncTime = Convert.ToDateTime(GlobalState.ActiveRemote.LastSyncDate);
        }

        #endregion

        #region Property Changed Events
        /// <summary>
        /// Handles the Account PropertyChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected void Account_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other account property names are ignored, and only SyncRequired is forwarded,
            // carrying the account's current value.
            if (e.PropertyName == "SyncRequired")
            {
                // notify listeners according to account sync required property
                RaiseSyncRequiredChanged(new EventArgs<bool>(CurrentAccount.SyncRequired));
            }
        }
        #endregion

        #region Events
        protected void RaiseSyncRequiredChanged(EventArgs<bool> args)
        {
            // With no subscribers the event field is null and nothing is raised.
            if (SyncRequiredChanged != null)
            {
                SyncRequiredChanged(this, args);
            }
        }
        #endregion

        #region UserControl Activated / Deactivated
        /// <summary>
        /// Both overrides only delegate to ViewModel and add no activation behavior of their own.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
        }
        protected override void Deactivated()
        {
            base.Deactivated();
        }
        #endregion
    }
}
