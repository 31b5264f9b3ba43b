using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels
{
    /// <summary>
    /// The "get ready to teach" step: follows whether a remote is plugged in, and raises
    /// OnConnectivityChanged each time that changes so the view can re-resolve what depends on the
    /// connected remote.
    /// </summary>
    public class GetReadyToTeachFlowUserControlModel : ViewModel
    {
        private bool m_IsRemoteConnected;

        public event EventHandler OnConnectivityChanged;

        [Inject]
        public RemoteCommunicator RemoteCommunicator { get; set; }

        public bool IsRemoteConnected
        {
            get
            {
                return m_IsRemoteConnected;
            }
            set
            {
                m_IsRemoteConnected = value;
                RaisePropertyChanged("IsRemoteConnected");
            }
        }

        /// <summary>
        /// Takes the states of the view this control sits in.
        /// </summary>
        public void Activate(StateList state)
        {
            State = state;
        }

        /// <summary>
        /// Each call adds the handlers again, so RemoteDeInitialize must run between activations.
        /// </summary>
        public void RemoteInitialize()
        {
            if (RemoteCommunicator == null)
            {
                return;
            }
            RemoteCommunicator.UnitPlugged += RemoteCommunicator_UnitPlugged;
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
            SetConnected(RemoteCommunicator.ActiveUnit != null);
        }

        public void RemoteDeInitialize()
        {
            if (RemoteCommunicator != null)
            {
                RemoteCommunicator.UnitPlugged -= RemoteCommunicator_UnitPlugged;
                RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
                RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            }
        }

        /// <summary>
        /// With a remote plugged in, the id gets the suffix of that remote's kind ("_Pimento",
        /// "_Sprite"); otherwise, or for any other remote, it is returned unchanged.
        /// </summary>
        public string AddSuffixByRemote(string id)
        {
            if (!IsRemoteConnected)
            {
                return id;
            }
            if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.Pimento))
            {
                return id + "_Pimento";
            }
            if (GlobalState.IsActiveRemoteHarmonySmartControl())
            {
                return id + "_Sprite";
            }
            return id;
        }

        private void RemoteCommunicator_UnitPlugged(object sender, RemotePluggedEventArgs e)
        {
            SetConnected(true);
        }

        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            SetConnected(true);
        }

        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            SetConnected(false);
        }

        private void SetConnected(bool connected)
        {
            IsRemoteConnected = connected;
            if (OnConnectivityChanged != null)
            {
                OnConnectivityChanged(this, EventArgs.Empty);
            }
        }
    }
}
