/*
 * Drives a wizard step that asks whether a device supports a SCART cable and stores the answer on
 * a temporary device held in global state. When the state list changes, the temporary device is
 * loaded, the header and Previous button are set up, and in the returning-user flow the stored
 * answer is preselected. Each change to the selected value writes the YES/NO answer straight onto
 * the device. Next publishes a save or update request whose callback hides the busy indicator and
 * then raises OperationComplete or ends the integration flow. Previous and Cancel first publish a
 * revert request and navigate only in its callback.
 */
using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using System.Linq;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class CollectScartCableInputViewModel : ViewModel
    {
        /// <summary>
        /// Assigned only in StateListChanged, and only in the returning-user flow. Next
        /// dereferences it in that flow, so StateListChanged must have run before Next is called.
        /// </summary>
        UserFeatureStore m_FeatureStore = null;

        [Inject]
        public DeviceOrchestrator DeviceOrchestrator { set; get; }


        /// <summary>
        /// Raised with "Next" after a new device is saved and with "Finish" after an existing
        /// device is updated.
        /// </summary>
        public event EventHandler<Library.Common.EventArgs<string>> OperationComplete;

        /// <summary>
        /// The null check keeps raising the event from throwing when nothing has subscribed.
        /// </summary>
        public void RaiseOperationComplete(Library.Common.EventArgs<string> e)
        {
            if (OperationComplete != null)
            {
                OperationComplete(this, e);
            }
        }

        /// <summary>
        /// Holds the device loaded from state in StateListChanged. Selection changes write to it,
        /// and Next sends it on.
        /// </summary>
        private Data.Web.Device m_PrivateDevice;

        public Data.Web.Device PrivateDevice
        {
            get { return m_PrivateDevice; }
            set { m_PrivateDevice = value; RaisePropertyChanged("PrivateDevice"); }
        }

        string m_ScartImage;

        public string ScartImage
        {
            get { return m_ScartImage; }
            set { m_ScartImage = value; RaisePropertyChanged("ScartImage"); }
        }

        string m_UsingDeviceText;

        public string UsingDeviceText
        {
            get { return m_UsingDeviceText; }
            set { m_UsingDeviceText = value; RaisePropertyChanged("UsingDeviceText"); }
        }

        object m_SelectedItem;

        public object SelectedItem
        {
            get
            {
                return m_SelectedItem;
            }
            set
            {
                if (m_SelectedItem != value)
                {
                    m_SelectedItem = value;
                    RaisePropertyChanged("SelectedItem");
                }

            }
        }

        object m_SelectedValue;

        /// <summary>
        /// The != check compares object references, so setting an equal but distinct string still
        /// counts as a change. Every change recomputes the SCART flag on the device.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                return m_SelectedValue;
            }
            set
            {
                if (m_SelectedValue != value)
                {
                    m_SelectedValue = value;
                    RaisePropertyChanged("SelectedValue");
                    UpdateScartEnabledProperty();
                }

            }
        }

        private bool isNextButtonEnabled = false;

        public bool IsNextButtonEnabled
        {
            get { return isNextButtonEnabled; }
            set
            {
                if (isNextButtonEnabled != value)
                {
                    isNextButtonEnabled = value;
                    RaisePropertyChanged("IsNextButtonEnabled");
                }

            }

        }
        private bool isPrevioustButtonEnabled = false;

        public bool IsPreviousButtonEnabled
        {
            get { return isPrevioustButtonEnabled; }
            set
            {
                if (isPrevioustButtonEnabled != value)
                {
                    isPrevioustButtonEnabled = value;
                    RaisePropertyChanged("IsPreviousButtonEnabled");
                }

            }

        }

        #region Properties used in two ways text

        #region Title Text

        string m_Title;

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; RaisePropertyChanged("Title"); }
        }

        #endregion

        #region Next Button Text

        string m_NextButtonText;

        public string NextButtonText
        {
            get { return m_NextButtonText; }
            set
            {
                m_NextButtonText = value;
                RaisePropertyChanged("NextButtonText");
            }
        }

        #endregion
        #endregion


        /// <summary>
        /// The image path is built by putting the asset path from state into a format string taken
        /// from resources. The returning-user flow shows the input-settings title with a Finish
        /// button. Any other flow shows the normal title with a Next button.
        /// </summary>
        protected override void Activated()
        {
            ScartImage = string.Format(Resources.Tasks_Device_AddDevice_CollectScartCableInputView.ScartImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            base.Activated();
            if (GlobalState.IsReturningUserFlow)
            {
                Title = Resources.Tasks_Device_AddDevice_CollectScartCableInputView.InputSettingsTitle;
                NextButtonText = Resources.Tasks_Device_AddDevice_CollectScartCableInputView.FinishButton;
            }
            else
            {
                Title = Resources.Tasks_Device_AddDevice_CollectScartCableInputView.Title;
                NextButtonText = Resources.Tasks_Device_AddDevice_CollectScartCableInputView.NextButton;
            }
        }

        /// <summary>
        /// Callback for the save request published by Next. It hides the busy indicator that Next
        /// showed.
        /// </summary>
        protected void SaveCompleted(string result)
        {
            UIStateHelper.HideBusy();

            var device = GlobalState.GetValue<Data.Web.Device>("/temp/addDevice");

            string submitAction = "Next";

            RaiseOperationComplete(new Library.Common.EventArgs<string>(submitAction));
        }

        /// <summary>
        /// Callback for the update request. Outside the RebuildDevice flow, it copies the SCART
        /// flag onto the account's device with the same Id, so the account's device list shows the
        /// new answer.
        /// </summary>
        protected void FeatureSaveCompleted(string result)
        {

            if (GlobalState.DeviceFlow!= DeviceFlow.RebuildDevice)
            {
                // If no account device has this Id, FirstOrDefault returns null and nothing is
                // copied.
                var matchedDevice = GlobalState.Account.Devices.FirstOrDefault(d => PrivateDevice.Id.Equals(d.Id));
                if (matchedDevice != null)
                {
                    matchedDevice.IsScartCableSupported = PrivateDevice.IsScartCableSupported;
                }
            }
            
            UIStateHelper.HideBusy();
            
            // In the integration flow, the operation is ended here and OperationComplete is not
            // raised.
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
                return;
            }
            
            RaiseOperationComplete(new Library.Common.EventArgs<string>("Finish"));
        }

        /// <summary>
        /// The comparison is exact and case-sensitive. Only "YES" sets the flag to true; "NO" or
        /// any other value sets it to false. A null selection leaves the flag unchanged.
        /// </summary>
        private void UpdateScartEnabledProperty()
        {
            if(this.SelectedValue != null)
            {
                string scartSelection = this.SelectedValue.ToString();
                if(scartSelection == "YES")
                {
                    PrivateDevice.IsScartCableSupported = true;
                }
                else
                {
                    PrivateDevice.IsScartCableSupported = false;
                }
            }
        }
        
        protected override void StateListChanged()
        {
            base.StateListChanged();

            // Throws below when no device is found, so the other members can treat PrivateDevice
            // as non-null once this has run.
            PrivateDevice = DeviceOperationHelper.GetTempDeviceFromState();
            if (PrivateDevice != null)
            {
                UsingDeviceText = string.Format(Resources.Tasks_Device_AddDevice_CollectScartCableInputView.HeaderText, PrivateDevice.Name);
                IsPreviousButtonEnabled = IsNavigatePreviousEnabled();
                if (GlobalState.IsReturningUserFlow)
                {
                    // This store is what Next reads in the returning-user flow to check the input
                    // feature.
                    m_FeatureStore = Library.Models.Device.StoreFactory<UserFeatureStore>.GetStore(State);

                    // Any value other than true selects "NO". Setting SelectedValue runs
                    // UpdateScartEnabledProperty, which writes the same answer back to the device.
                    if (PrivateDevice.IsScartCableSupported == true)
                    {

                        SelectedValue = "YES";
                    }
                    else
                    {
                        SelectedValue = "NO";
                    }

                }
            }
            else
            {
                throw new NullReferenceException("Device can't be NULL for " + GlobalState.DeviceFlow.ToString());
            }
        }

        /// <summary>
        /// Previous is disabled only for a multi-code device whose add-device flow path is
        /// RemotelyUnderControl. For example, IsMultiCode true with that path returns false.
        /// IsMultiCode false returns true whatever the path is.
        /// </summary>
        public bool IsNavigatePreviousEnabled()
        {
            var addDeviceFlowPath = GlobalState.GetValue<DeviceFlow>("temp/adddevice/adddeviceflowpath");
            if (PrivateDevice.IsMultiCode == true)
            {
                if (addDeviceFlowPath.Equals(DeviceFlow.RemotelyUnderControl))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }


        public void HandleNextClick()
        {
            Next();
        }


        /// <summary>
        /// The busy indicator shown here is hidden in SaveCompleted or FeatureSaveCompleted. The
        /// selection is applied again so the device matches SelectedValue even if the setter's
        /// change check skipped an update.
        /// </summary>
        public void Next()
        {
            UIStateHelper.ShowBusy();
            UpdateScartEnabledProperty();
            GlobalState.SetValue<string>("temp/previousview", "CollectScartCableInputView");

            if (!GlobalState.IsReturningUserFlow)
            {
                // A positive DeviceId takes the update path, which finishes with "Finish". A
                // DeviceId of zero or less publishes a save, which finishes with "Next".
                if (PrivateDevice.DeviceId > 0)
                {
                    // The update message sets no device itself, so the device is put in state
                    // under this key before the message is published.
                    GlobalState.SetValue<Data.Web.Device>("/temp/selectedDevice", PrivateDevice);

                    Messenger.Publish(new UpdateDeviceRequestMessage()
                    {
                        CallBack = FeatureSaveCompleted,
                        State = this.State,
                        UpdateAction = "Input"

                    });
                }
                else
                {
                    Messenger.Publish(new SaveDeviceRequestMessage()
                    {
                        CallBack = SaveCompleted,
                        State = this.State                        
                    });
                }
            }
            else
            {
                //Empty preaction IR collection if none option selected from MenuEntryAction
                if (m_FeatureStore.InputFeature != null && m_FeatureStore.InputFeature.MenuToggleInputType == MenuToggleInputType.None)
                { 
                    // The list is replaced with a new empty collection rather than cleared in
                    // place.
                    m_FeatureStore.InputFeature.PreviousActions = new ObservableCollection<Data.Web.AbstractIRAction>();
                }

                GlobalState.SetValue<Data.Web.Device>("/temp/selectedDevice", PrivateDevice);
                Messenger.Publish(new UpdateDeviceRequestMessage()
                {
                    CallBack = FeatureSaveCompleted,
                    State = this.State,
                    UpdateAction = "Input"
                });
                
            }
            
        }

        /// <summary>
        /// Shows the busy indicator, then reverts with the "RevertOrUpdate" action. Navigation
        /// happens only after the revert calls back.
        /// </summary>
        public void HandlePreviousClick()
        {
            UIStateHelper.ShowBusy();
            Messenger.Publish(new RevertDeviceRequestMessage()
            {
                CallBack = GoToPreviousScreen,
                RevertAction = "RevertOrUpdate"
            });
        }
        private void GoToPreviousScreen()
        {
            UIStateHelper.HideBusy();
            // The controller resolves the target view from this view model and the "previous" key.
            base.Navigate(NavigationController.ResolveNavigation(this, "previous"));
        }

        /// <summary>
        /// Unlike Previous, no busy indicator is shown here. The revert uses the plain "Revert"
        /// action before leaving the wizard.
        /// </summary>
        public void HandleCancelConfirmed()
        {
            Messenger.Publish(new RevertDeviceRequestMessage() {
                        CallBack = HandleCancelConfirmedInternal,
                        RevertAction = "Revert"
            });
        }

        private void HandleCancelConfirmedInternal()
        {
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
                return;
            }
            
            // An account left with zero devices goes to "canceladddevice". An account with one or
            // more devices goes to "cancelsummary".
            if (GlobalState.Account.Devices.Count == 0)
            {
                base.Navigate("canceladddevice");
            }
            else
            {
                base.Navigate("cancelsummary");
            }
        }
    }
}
