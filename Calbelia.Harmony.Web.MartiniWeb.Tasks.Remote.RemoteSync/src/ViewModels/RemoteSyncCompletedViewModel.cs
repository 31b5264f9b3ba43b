/*
 * Resets the language-picker navigation flag to None and clears the stored sync view name when
 * Initialize is called, then listens for the remote communicator's unplug event. On the first
 * unplug it unsubscribes and raises its own RemoteUnplugged event with itself as sender.
 * Initialize relies on the injected RemoteCommunicator already being set.
 */
using System;

using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    public class RemoteSyncCompletedViewModel : ViewModel
    {
        [Inject]
        public Engine.RemoteCommunicator.RemoteCommunicator RemoteCommunicator { get; set; }

        public event EventHandler RemoteUnplugged;

        protected override void StateListChanged()
        {
            base.StateListChanged();
        }

        public void Initialize()
        {
            GlobalState.SetValue("martiniWeb/NavigatedFromLanguagePicker", Library.Common.RemoteLanguagePickerState.None);
            GlobalState.SetValue<string>("martiniWeb/SyncView", null);
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
        }

        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            // Unsubscribing before raising means each subscription made by Initialize forwards
            // only one unplug.
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;

            if (RemoteUnplugged != null)
            {
                RemoteUnplugged(this, EventArgs.Empty);
            }
        }
    }
}
