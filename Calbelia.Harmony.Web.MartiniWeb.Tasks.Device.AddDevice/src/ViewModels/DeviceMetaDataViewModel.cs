/*
 * View model for the device-add step that shows the name of the device being added and moves the
 * wizard forward through a guiding control model. The name is reloaded from the device stored in
 * global state under "/temp/addDevice" each time the state list changes. Previous and cancel do
 * not navigate straight away: each publishes a revert request message whose callback performs the
 * navigation once the revert has finished.
 */
using System;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Models.Device;
using Ninject.Core;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class DeviceMetaDataViewModel : ViewModel
    {
        /// <summary>
        /// Must be set before NextCommand runs, because NextCommandExecuted calls Next on it
        /// without a null check.
        /// </summary>
        private Library.WFM.Core.Views.IGuidableViewModel m_ControlModel;
        private RelayCommand m_NextCommand;
        private String m_DeviceName;

        #region Ctor(s)
        public DeviceMetaDataViewModel()
        {
            // Built in the constructor so a binding to NextCommand finds a command as soon as the
            // view model exists.
            NextCommand = new RelayCommand(NextCommandExecuted);
        }
        #endregion Ctor(s)

        #region Properties
        [Inject]
        public DeviceOrchestrator DeviceOrchestrator { get; set; }

        public Library.WFM.Core.Views.IGuidableViewModel ControlModel
        {
            get { return m_ControlModel; }
            set
            {
                if (m_ControlModel != value)
                {
                    m_ControlModel = value;
                    RaisePropertyChanged("ControlModel");
                }
            }
        }

        public RelayCommand NextCommand
        {
            get { return m_NextCommand; }
            set
            {
                if (m_NextCommand != value)
                {
                    m_NextCommand = value;
                    RaisePropertyChanged("NextCommand");
                }
            }
        }

        public String DeviceName
        {
            get { return m_DeviceName; }
            set
            {
                // Unlike ControlModel and NextCommand, this raises the change notice even when the
                // new value equals the old one.
                m_DeviceName = value;
                RaisePropertyChanged("DeviceName");
            }
        }

        /// <summary>
        /// Page title, changed for the device fix flow
        /// </summary>        
        public String HeaderTitle
        {
            get 
            {
                // A false or unset flag under this key selects the normal title. The property has
                // no setter and raises no change notice, so the flag is read only when a binding
                // reads the property.
                if (MartiniWeb.Common.State.GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
                    return Resources.Tasks_Device_AddDevice_DeviceMetaDataView.FixDeviceTitle;
                else
                    return Resources.Tasks_Device_AddDevice_DeviceMetaDataView.Title;
            }
        }
        #endregion Properties

        #region Events
        public event EventHandler<EventArgs> DeviceAdded;
        #endregion Events

        #region Protected Methods

        protected void NextCommandExecuted()
        {
            ControlModel.Next();
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            
            Data.Web.Device device = GetStateValue<Data.Web.Device>(Library.WFM.Core.State.StateType.GlobalState, "/temp/addDevice");
            // If no device is stored, DeviceName keeps whatever value it already had.
            if (device != null)
            {
                DeviceName = device.Name;
            }
        }

        protected void RaiseDeviceAdded(EventArgs e)
        {
            // Raising the event with no subscribers does nothing.
            if (DeviceAdded != null)
            {
                DeviceAdded(this, e);
            }
        }

        #endregion Protected Methods

        /// <summary>
        /// Handling Previous Click
        /// </summary>
        public void HandlePreviousClick()
        {
            // Previous and cancel send the same "Revert" action and differ only in the route their
            // callback navigates to ("back" or "cancel").
            Messenger.Publish(new Library.Models.Messages.RevertDeviceRequestMessage { CallBack = NavigateBack, RevertAction = "Revert" });
        }

        /// <summary>
        ///Called imediatedly after revert is completed.
        /// </summary>
        private void NavigateBack()
        {
            Navigate("back");
        }

        public void HandleCancelConfirmed()
        {
            Messenger.Publish(new Library.Models.Messages.RevertDeviceRequestMessage { CallBack = HandleCancelConfirmedInternal, RevertAction = "Revert" });
        }


        private void HandleCancelConfirmedInternal()
        {
            Navigate("cancel");
        }
    }
}
