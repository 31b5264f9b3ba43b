using System;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    /// <summary>
    /// The view model for the RemoteWaitingForSyncHarmonyLinkView page. While the page is shown, the
    /// reconnection alert is opened when the unit is unplugged and closed when it is plugged in
    /// again, through the delegates the view hands over.
    /// </summary>
    public class RemoteWaitingForSyncHarmonyLinkViewModel : ViewModel
    {
        [Inject]
        public RemoteCommunicator RemoteCommunicator { get; set; }

        public Action OpenAlertDialog { get; set; }

        public Action CloseAlertDialog { get; set; }

        protected override void Activated()
        {
            base.Activated();
            if (RemoteCommunicator != null)
            {
                RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
                RemoteCommunicator.UnitPlugged += RemoteCommunicator_UnitPlugged;
            }
        }

        protected override void Deactivated()
        {
            base.Deactivated();
            if (RemoteCommunicator != null)
            {
                RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
                RemoteCommunicator.UnitPlugged -= RemoteCommunicator_UnitPlugged;
            }
        }

        /// <summary>
        /// Leaves the guided flow: the guided flag is cleared, as at the end of a sync.
        /// </summary>
        public void ExitGuidedFlow()
        {
            GlobalState.SetValue("/martiniWeb/isGuided", false);
        }

        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            if (OpenAlertDialog != null)
            {
                OpenAlertDialog();
            }
        }

        private void RemoteCommunicator_UnitPlugged(object sender, RemotePluggedEventArgs e)
        {
            if (CloseAlertDialog != null)
            {
                CloseAlertDialog();
            }
        }
    }
}
