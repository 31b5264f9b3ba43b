/*
 * Reads the zones flow mode from the interaction state and turns it into the header text and help
 * document id that the view binds to. Each state-list change calls SetupModeFromInteractionState,
 * which stores the mode and then calls SetText, so the header follows the last mode read. Every
 * bindable property raises its change notification on each assignment, even when the value is the
 * same. Nothing in this class assigns the two subtitle strings or the two dialog-open flags, so
 * they keep their defaults (null and false) unless set from outside.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using GlobalizedTextSource = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_DeviceMetaDataView;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
using ComputerNameResourceString = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.AddComputerView;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    /// <summary>
    /// Sets the header and help text for the zone add, edit and delete flow from the
    /// interaction-state mode.
    /// </summary>
    public class AddRemoveDeviceZonesViewModel : ViewModel
    {
        private List<Zone> zones = new List<Zone>();
        /// <summary>
        /// Create is the default until the interaction state supplies a mode.
        /// </summary>
        private ZoneMode zoneMode = ZoneMode.Create;
        private string m_HeaderText;
        private string m_HelpTextSource;
        private string m_CancelConfirmationSubTitle1;
        private string devicePartiallySetupWarningControlSubTitle1;
        /// <summary>
        /// Backing flags for the two dialog-open properties; both start false.
        /// </summary>
        private bool isOpenCancelConfirmControlConfirmationDialog;
        private bool isOpenDevicePartiallySetupWarningControlConfirmationDialog;

        public AddRemoveDeviceZonesViewModel()
        {
        }

        /// <summary>
        /// The mode is read again whenever the state list changes, so the header follows the
        /// current flow before the base handler runs.
        /// </summary>
        protected override void StateListChanged()
        {
            SetupModeFromInteractionState();

            base.StateListChanged();
        }

        /// <summary>
        /// Activated does not read the mode again, so the header is refreshed only through
        /// StateListChanged.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
        }

        #region Methods

        /// <summary>
        /// The header depends on zoneMode, while the help source is set on every call whatever the
        /// mode. For example, a Delete mode gives the DeleteZones header and still sets
        /// HelpDocumentId.
        /// </summary>
        private void SetText()
        {
            // NonGuided shares the Create header. Any other mode leaves the previous header in
            // place.
            if (zoneMode == ZoneMode.Create || zoneMode == ZoneMode.NonGuided)
            {
                HeaderText = GlobalizedTextSource.ZoneHeaderText;
            }
            else if (zoneMode == ZoneMode.Edit)
            {
                HeaderText = GlobalizedTextSource.ZoneHeaderEditText;
            }
            else if (zoneMode == ZoneMode.Delete)
            {
                HeaderText = GlobalizedTextSource.DeleteZones;
            }

            // Both branches currently set the same help document id.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                HelpTextSource = GlobalizedTextSource.HelpDocumentId;
            }
            else
            {
                HelpTextSource = GlobalizedTextSource.HelpDocumentId;
            }
        }

        private void SetupModeFromInteractionState()
        {
            // Get Zone mode
            this.zoneMode = State.Interaction.GetState<ZoneMode>("martiniWeb/ZonesFlowMode");

            // SetText has to run after the assignment above, because it branches on the stored
            // zoneMode. If it ran first, the header would show the previous mode.
            SetText();
        }
        #endregion

        #region Viewmodel properties
        public string HeaderText
        {
            get { return m_HeaderText; }
            set
            {
                m_HeaderText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        /// <summary>
        /// Holds the help document id taken from the resources, not help text itself.
        /// </summary>
        public string HelpTextSource
        {
            get { return m_HelpTextSource; }
            set
            {
                m_HelpTextSource = value;
                RaisePropertyChanged("HelpTextSource");
            }
        }

        /// <summary>
        /// Like the other subtitle below, this is only a bound value; it stays null until something
        /// assigns it.
        /// </summary>
        public string CancelConfirmationSubTitle1
        {
            get { return m_CancelConfirmationSubTitle1; }
            set
            {
                m_CancelConfirmationSubTitle1 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }

        public string DevicePartiallySetupWarningControlSubTitle1
        {
            get { return devicePartiallySetupWarningControlSubTitle1; }
            set {
                devicePartiallySetupWarningControlSubTitle1 = value;
                RaisePropertyChanged("DevicePartiallySetupWarningControlSubTitle1");
            }
        }

        public bool IsOpenCancelConfirmControlConfirmationDialog
        {
            get { return isOpenCancelConfirmControlConfirmationDialog; }
            set
            {
                isOpenCancelConfirmControlConfirmationDialog = value;
                RaisePropertyChanged("IsOpenCancelConfirmControlConfirmationDialog");
            }
        }

        public bool IsOpenDevicePartiallySetupWarningControlConfirmationDialog
        {
            get { return isOpenDevicePartiallySetupWarningControlConfirmationDialog; }
            set
            {
                isOpenDevicePartiallySetupWarningControlConfirmationDialog = value;
                RaisePropertyChanged("IsOpenDevicePartiallySetupWarningControlConfirmationDialog");
            }
        }
        #endregion Viewmodel Properties
    }
}
