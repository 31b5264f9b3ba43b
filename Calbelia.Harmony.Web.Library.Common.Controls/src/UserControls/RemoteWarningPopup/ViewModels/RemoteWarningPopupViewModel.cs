/*
 * Watches the injected remote communicator while the view model is active and drives the warning
 * popup through two delegates that the view sets. Subscriptions follow Activated and Deactivated;
 * a block event opens the popup with the lock flag and an unplug event closes it.
 */
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Ninject.Core;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RemoteWarningPopup.ViewModels
{
    public class RemoteWarningPopupViewModel : ViewModel
    {
        /// <summary>
        /// Both delegates stay null until the popup control assigns them, so every call checks for
        /// null first.
        /// </summary>
        public System.Action<bool> OpenPopup;
        public System.Action ClosePopup;

        /// <summary>
        /// Must be injected before activation, since subscribing dereferences it.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator;

        protected override void Activated()
        {
            SubscribeEvents();
        }
        protected override void Deactivated()
        {
            UnsubscribeEvents();
        }

        public void SubscribeEvents()
        {
            // Removing the handlers first keeps repeated subscribe calls from attaching them
            // twice.
            UnsubscribeEvents();
            RemoteCommunicator.UnitBlocked += RemoteCommunicator_UnitBlocked;
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
            // Catches a lock or banish state that arose before the handlers were attached.
            if (RemoteCommunicator.IsRemoteBanished || RemoteCommunicator.IsRemoteLocked)
                PopupWarningIfLockedOrBanished();
        }

        public void UnsubscribeEvents()
        {
            RemoteCommunicator.UnitBlocked -= RemoteCommunicator_UnitBlocked;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
        }

        void RemoteCommunicator_UnitBlocked(object sender, EventArgs e)
        {
            PopupWarningIfLockedOrBanished();
        }

        void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            if (ClosePopup != null)
                ClosePopup();
        }

        private void PopupWarningIfLockedOrBanished()
        {
            // The popup uses this flag to pick the locked text when true and the banished text
            // otherwise.
            if (OpenPopup != null)
                OpenPopup(RemoteCommunicator.IsRemoteLocked);
        }
    }

}
