/*
 * Decides how a hub sync proceeds. On activation it fills two resource strings with the product
 * display name, subscribes to the remote communicator's initialize and unplug events, and sets
 * SyncManuallyEnabled from the active unit's skin. Those events then keep the flag current while
 * the view is shown. A direct-sync click either starts the replacement flow, when the active
 * unit's Guid matches no remote on the account, or navigates to syncDirect carrying the TLS flag
 * read during activation.
 */
using System;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using System.Linq;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public class HubSyncDecisionViewModel : ViewModel
    {
        /// <summary>
        /// Backs the manual sync option. It is set true only when a unit's skin is "97" or "106",
        /// and only an unplug sets it back to false.
        /// </summary>
        private bool _syncManuallyEnabled;
        private string m_SyncDecisionMainText;
        private string m_UpdateHarmonyHubTitle2;
        /// <summary>
        /// Copied from interaction state in Activated and passed unchanged into the syncDirect
        /// state. It stays false until Activated runs.
        /// </summary>
        private bool m_IsTlsDeprecatedAndHenceFirmwareUpgrade;

        /// <summary>
        /// Source of both the unit events and ActiveUnit, which the enablement checks and the
        /// direct-sync check read.
        /// </summary>
        [Inject]
        public Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator.IRemoteCommunicator RemoteCommunicator { get; set; }

        public bool SyncManuallyEnabled
        {
            get
            {
                return _syncManuallyEnabled;
            }
            set
            {
                _syncManuallyEnabled = value;
                RaisePropertyChanged("SyncManuallyEnabled");
            }
        }

        public string SyncDecisionMainText
        {
            get
            {
                return m_SyncDecisionMainText;
            }
            set
            {
                m_SyncDecisionMainText = value;
                RaisePropertyChanged("SyncDecisionMainText");
            }
        }

        public string UpdateHarmonyHubTitle2
        {
            get
            {
                return m_UpdateHarmonyHubTitle2;
            }
            set
            {
                m_UpdateHarmonyHubTitle2 = value;
                RaisePropertyChanged("UpdateHarmonyHubTitle2");
            }
        }

        protected override void Activated()
        {
            UpdateHarmonyHubTitle2 = string.Format(Tasks_Dashboard_Main_DashBoardView.UpdateHarmonyHubTitle2, GlobalState.Product.DisplayName);
            SyncDecisionMainText = string.Format(Tasks_Dashboard_Main_DashBoardView.SyncDecisionMainText, GlobalState.Product.DisplayName);
            // Removing each handler before adding it keeps one subscription per handler when
            // Activated runs again, so a single unit event is handled once.
            this.RemoteCommunicator.UnitInitialized -= new EventHandler<RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);
            this.RemoteCommunicator.UnitUnPlugged -= new EventHandler(RemoteCommunicator_UnitUnplugged);
            this.RemoteCommunicator.UnitInitialized += new EventHandler<RemotePluggedEventArgs>(RemoteCommunicator_UnitInitialized);
            this.RemoteCommunicator.UnitUnPlugged += new EventHandler(RemoteCommunicator_UnitUnplugged);

            // Checks the unit that is already active now, because the handlers just added only
            // react to events raised after subscribing.
            EnableSyncButton();
            m_IsTlsDeprecatedAndHenceFirmwareUpgrade = State.Interaction.GetState<bool>("TLSDeprecatedAndHenceFirmwareUpgrade");
            base.Activated();
        }
        protected void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            // Failed initializations and missing units are ignored. A unit whose skin matches
            // neither value leaves the flag as it was rather than clearing it.
            if (e.Error == null && e.Unit != null)
            {
                if (e.Unit.Skin.Equals("97") || e.Unit.Skin.Equals("106"))
                {
                    SyncManuallyEnabled = true;
                }
            }
        }
        protected void RemoteCommunicator_UnitUnplugged(object sender, EventArgs e)
        {
            // Any unplug disables manual sync, whatever the unit's skin was.
            SyncManuallyEnabled = false;
        }

        public void HandleSyncFromMobileClick()
        {
            Navigate("cancel");
        }

        public void HandleSyncDirectClick()
        {
            // The account lookup runs only when the product reports battery level capability, a
            // unit is active and the product is not home control. Any other case takes the plain
            // syncDirect path below.
            if (GlobalState.Product.HasCapability(SupportedCapability.BATTERY_LEVEL_REPORTING) && RemoteCommunicator.ActiveUnit != null && (!GlobalState.IsHomeControlProduct))
            {
                // A unit whose Guid compares equal to no ComputedProductSerial on the account is
                // treated as a replacement. The busy indicator is shown, the guided flag is
                // cleared and the replacement flag is set before navigating.
                if (GlobalState.Account.Remotes.FirstOrDefault(remote => remote.ComputedProductSerial.CompareTo(RemoteCommunicator.ActiveUnit.Guid) == 0) == null)
                {
                    UIStateHelper.ShowBusy();
                    GlobalState.SetValue("/martiniWeb/isGuided", false);
                    GlobalState.SetValue("/martiniWeb/isReplacementFlow", true);
                    Navigate("replaceRemoteInstruction");
                }
                else
                {
                    // A fresh global state instance carries the TLS flag into the syncDirect step.
                    // The same three steps repeat in the outer else branch.
                    var syncDirectState = StateFactory.GetStateInstance(StateType.GlobalState, null);
                    syncDirectState.SetState<bool>("TLSDeprecatedAndHenceFirmwareUpgrade", m_IsTlsDeprecatedAndHenceFirmwareUpgrade);
                    Navigate("syncDirect", syncDirectState);
                }
            }
            else
            {
                var syncDirectState = StateFactory.GetStateInstance(StateType.GlobalState, null);
                syncDirectState.SetState<bool>("TLSDeprecatedAndHenceFirmwareUpgrade", m_IsTlsDeprecatedAndHenceFirmwareUpgrade);
                Navigate("syncDirect", syncDirectState);
            }
        }
        /// <summary>
        /// Sets the flag only when the communicator and its active unit exist and the skin matches.
        /// It never clears the flag, so an earlier true value survives reactivation.
        /// </summary>
        private void EnableSyncButton()
        {
            if (RemoteCommunicator != null && (RemoteCommunicator.ActiveUnit != null))
            {
                if (RemoteCommunicator.ActiveUnit.Skin.Equals("97") || RemoteCommunicator.ActiveUnit.Skin.Equals("106"))
                {
                    SyncManuallyEnabled = true;
                }
            }
        }
    }
}
