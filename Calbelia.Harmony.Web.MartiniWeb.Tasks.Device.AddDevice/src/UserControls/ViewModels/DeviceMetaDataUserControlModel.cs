/*
 * View model for a guided add-device step in which the user picks a device type through a fixed
 * list of type resolvers. When the state list changes, it loads the pending device and flags from
 * global state. Next is enabled only while the selected resolver reports a resolution, and it
 * tracks this through that resolver's PropertyChanged. Next writes the resolved type and icon back
 * onto the device in state. It then saves the device, runs a close-match search against public
 * devices, or goes straight to the private path. Search results become navigation or
 * OperationComplete events, and saves requested through Messenger end in SaveCompleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers;
using Ninject;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    /// <summary>
    /// Acts as the host-facing step of the guided flow: the host drives Next, Previous and Cancel
    /// and reads the three button states, and the step answers through OperationComplete or
    /// Navigate.
    /// </summary>
    public class DeviceMetaDataUserControlModel : ViewModel, IGuidableViewModel, INotifyPropertyChanged, IGuidableOperation
    {

        private Data.Web.AccountId m_AccountId;
        private Data.Web.Account m_Account;
        private Data.Web.Device m_PrivateDevice;
        private string m_TellUsMoreText;
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }
        [Inject]
        public IWebGlobalDeviceManager GlobalDeviceManager { get; set; }
        private List<IDeviceTypeResolver> m_DeviceTypeResolvers;
        private IDeviceTypeResolver m_SelectedResolver;
        private bool m_IsResolverSelected;
        private List<IDeviceTypeResolver> m_HomeControlDeviceTypeResolvers;
        private GuidedFlowCommandState m_NextButtonState;
        /// <summary>
        /// Loaded from the global "UpdatePrivateDeviceOnBack" key each time the state list changes.
        /// </summary>
        public bool UpdatePrivateDeviceOnBack { get; set; }
        public bool IsPublicDeviceAdded { get; set; }
        #region Constructor

        /// <summary>
        /// Each view model gets its own resolver instances, and they stay in the order listed here.
        /// </summary>
        public DeviceMetaDataUserControlModel()
        {
            // Root Types that may need resolution.
            var result = new List<IDeviceTypeResolver>
                              {
                                  new DisplayResolver(),
                                  new CableSatelliteResolver(),
                                  new DvdVcrResolver(),
                                  new AVReceiverAmplifierResolver(),
                                  new MusicPlayerResolver(),
                                  new GameConsoleResolver(),
                                  new MediaCenterResolver(),
                                  new DesktopResolver(),
                                  new LaptopResolver(),
                                  new HomeControlResolver(),
                                  new TVCameraResolver(),
                                  new AudioVideoSwitchResolver(),
                                  new OtherResolver()
                              };

            DeviceTypeResolvers = result;
        }
        #endregion


        #region Resolution Event

        /// <summary>
        /// Starts with an empty handler, so raising it never needs a null check.
        /// </summary>
        public event EventHandler DeviceResolutionComplete = delegate { };

        #endregion Resolution Event


        #region Properties

        public Data.Web.Device PrivateDevice
        {
            get
            {
                return m_PrivateDevice;
            }
            set
            {
                m_PrivateDevice = value;
                // The value must not be null because its Name is read at once. The name fills the
                // SecondaryTitle resource format, so the heading always follows the current
                // device.
                TellUsMoreText = string.Format(Resources.Tasks_Device_AddDevice_DeviceMetaDataView.SecondaryTitle, m_PrivateDevice.Name);
                RaisePropertyChanged("PrivateDevice");
            }
        }

        public string TellUsMoreText
        {
            get
            {
                return m_TellUsMoreText;
            }
            set
            {
                m_TellUsMoreText = value;
                RaisePropertyChanged("TellUsMoreText");
            }
        }

        public List<IDeviceTypeResolver> DeviceTypeResolvers
        {
            get
            {
                return m_DeviceTypeResolvers;
            }
            private set
            {
                m_DeviceTypeResolvers = value;
                RaisePropertyChanged("DeviceTypeResolvers");
            }
        }

        public IDeviceTypeResolver SelectedResolver
        {
            get
            {
                return m_SelectedResolver;
            }
            set
            {

                // Detaches the outgoing resolver first, so its later changes can no longer toggle
                // the Next button.
                if (m_SelectedResolver != null)
                {
                    m_SelectedResolver.PropertyChanged -= DeviceMetaDataUserControlModel_PropertyChanged;

                }
                m_SelectedResolver = value;

                // Verify the Value is actually now not null.
                if (m_SelectedResolver != null)
                {
                    m_SelectedResolver.PropertyChanged += DeviceMetaDataUserControlModel_PropertyChanged;
                    // Reset runs before the Next state is computed. Selecting a resolver, even the
                    // same one again, therefore starts without a resolution and usually leaves
                    // Next disabled until the user completes it.
                    m_SelectedResolver.ResetToDefaults();

                    UpdateNextButtonState();
                    RaisePropertyChanged("SelectedResolver");
                    IsResolverSelected = true;
                }
            }
        }

        public bool IsResolverSelected
        {
            get
            {
                return m_IsResolverSelected;
            }
            set
            {
                m_IsResolverSelected = value;
                RaisePropertyChanged("IsResolverSelected");
            }
        }

        public List<IDeviceTypeResolver> HomeControlDeviceTypeResolvers
        {
            get
            {
                return m_HomeControlDeviceTypeResolvers;
            }
            private set
            {
                m_HomeControlDeviceTypeResolvers = value;
                RaisePropertyChanged("HomeControlDeviceTypeResolvers");
            }
        }
        #endregion

        /// <summary>
        /// With nothing selected yet, this leaves Next disabled.
        /// </summary>
        public void Initialize()
        {
            UpdateNextButtonState();
        }

        #region IGuidableViewModel Implementation
        protected override void StateListChanged()
        {
            base.StateListChanged();
            // The account id falls back to 0 when there is no account in state or it has no id.
            m_Account = this.GetStateValue<Data.Web.Account>(StateType.GlobalState, "/martiniWeb/account");
            m_AccountId = new AccountId { Value = (m_Account == null || m_Account.Id == null) ? 0 : m_Account.Id.Value };
            UpdatePrivateDeviceOnBack = GetStateValue<bool>(StateType.GlobalState, "UpdatePrivateDeviceOnBack");
            // Goes through the PrivateDevice setter, so TellUsMoreText is rebuilt from the loaded
            // device's name.
            PrivateDevice = this.GetStateValue<Data.Web.Device>(StateType.GlobalState, "/temp/addDevice");
        }

        public void Next()
        {
            // The UI stays blocked until a branch of SearchGlobalDevice or one of its callbacks
            // releases it. The direct private path and the exception handler call RaiseReleaseUI.
            RaiseBlockUI();
            SearchGlobalDevice();
        }

        public void Previous()
        {
            // Detaches the change handler but keeps the selection in the field; the host receives
            // "back".
            if (m_SelectedResolver != null)
            {
                (m_SelectedResolver as DeviceTypeResolver).PropertyChanged -= DeviceMetaDataUserControlModel_PropertyChanged;
            }
            // Unlike DeviceResolutionComplete, this event has no default handler, so it may be
            // null here.
            if (OperationComplete != null)
            {
                OperationComplete(this, new EventArgs<string>("back"));
            }
        }

        public void Cancel()
        {
            if (OperationComplete != null)
            {
                OperationComplete(this, new EventArgs<string>("cancel"));
            }

        }

        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                return m_NextButtonState;
            }
            set
            {
                m_NextButtonState = value;
                RaisePropertyChanged("NextButtonState");
            }
        }

        /// <summary>
        /// Previous and Cancel are always enabled, and their setters discard any value assigned.
        /// </summary>
        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                return GuidedFlowCommandState.Enabled;
            }
            set
            {
            }
        }

        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                return GuidedFlowCommandState.Enabled;
            }
            set
            {
            }
        }

        #endregion IGuidableViewModel Implementation




        public event EventHandler<EventArgs<string>> OperationComplete;

        #region Helpers

        /// <summary>
        /// Next is enabled only when a resolver is selected and its HasResolution is true;
        /// otherwise it is disabled.
        /// </summary>
        private void UpdateNextButtonState()
        {

            if (m_SelectedResolver == null)
            {
                NextButtonState = GuidedFlowCommandState.Disabled;
                return;
            }

            NextButtonState = m_SelectedResolver != null && m_SelectedResolver.HasResolution ? GuidedFlowCommandState.Enabled : GuidedFlowCommandState.Disabled;

        }

        /// <summary>
        /// Any property change on the selected resolver triggers a full recompute, whichever
        /// property changed.
        /// </summary>
        private void DeviceMetaDataUserControlModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateNextButtonState();
        }

        /// <summary>
        /// PrivateDevice and SelectedResolver must both be set. Otherwise the exception is caught,
        /// logged and the UI is released without navigating.
        /// </summary>
        public void SearchGlobalDevice()
        {
            try
            {
                PrivateDevice.DeviceType = SelectedResolver.ResolvedValue;
                // The icon is the resolved value cast to Icon, so a device type maps to the icon
                // with the same numeric value.
                PrivateDevice.Icon = (Icon)SelectedResolver.ResolvedValue;
                // The updated device goes back into state before branching, so the save message
                // and later steps see the resolved type.
                SetStateValue(StateType.GlobalState, "/temp/addDevice", PrivateDevice);
                if (SelectedResolver.ResolvedValue.Equals(DeviceType.Desktop) || SelectedResolver.ResolvedValue.Equals(DeviceType.Laptop))
                {
                    // A positive DeviceId is treated as already stored, so the save request is
                    // skipped and the completion runs at once.
                    if (PrivateDevice.DeviceId > 0)
                    {
                        SaveCompleted("true");
                    }
                    else
                    {
                        //Publish SaveRequestMessage, the message publisher save and get full Device back then invoke callback method SaveCompleted
                        Messenger.Publish(new SaveDeviceRequestMessage() { CallBack = SaveCompleted, State = State });
                    }
                }
                else if (Calbelia.Harmony.Web.Library.Models.Device.SearchGlobalDevice.IsCloseMatchCompatibleDeviceType(PrivateDevice.DeviceType))
                {
                        RunCloseMatchSearch();
                }
                else
                {
                    // Types without close-match support skip the search and go directly to the
                    // private path.
                    RaiseReleaseUI();
                    Navigate("privateNext");
                }
            }
            catch (Exception ex)
            {
                // Logs the exception message, the inner exception message (or an empty string) and
                // the stack trace.
                ClientSideLogger.Log(TargetOperation.DeviceDesignerClientSearchFailed, UserEventType.Error, TargetType.Device, SubType.Device,
                       new NameValuePair { Name = "Error", Value = ex.Message },
                       new NameValuePair { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty },
                       new NameValuePair { Name = "StackTrace", Value = ex.StackTrace });

                RaiseReleaseUI();
            }
        }

        private void RunCloseMatchSearch()
        {
            // Searches public devices for the private device's type and passes the outcome string
            // to DeviceSearchCompleted.
            var DeviceSearch = new SearchGlobalDevice
            {
                Device = PrivateDevice,
                DeviceManager = DeviceManager,
                GlobalDeviceManager = GlobalDeviceManager,
                States = State,
                GlobalDeviceSearchType = GlobalDeviceSearchType.PublicDeviceSearchForPrivateDeviceType
            };

            DeviceSearch.Search(DeviceSearchCompleted);
        }

        public void RaiseOperationComplete(EventArgs<string> e)
        {
            if (OperationComplete != null)
            {
                OperationComplete(this, e);
            }
        }

        /// <summary>
        /// Maps the outcome string with case-sensitive comparison. "Match" and "DeviceAdded" go to
        /// "next", "PrivateMatch" goes to "privateNext" and "MultiCodeMatch" goes to
        /// "MultiCodeNext". Any unrecognised value is raised as a global NotSupportedException.
        /// </summary>
        protected void DeviceSearchCompleted(EventArgs<string> e)
        {
            if (e.Value.Equals("Match"))
            {
                Navigate("next");
            }
            else if (e.Value.Equals("PrivateMatch"))
            {
                Navigate("privateNext");
            }
            else if (e.Value.Equals("DeviceAdded"))
            {
                Navigate("next");
            }
            else if (e.Value.Equals("MultiCodeMatch"))
            {
                Navigate("MultiCodeNext");
            }
            else if (e.Value.Equals("CloseMatch"))
            {
                // When the global device-fix flag is set, a close match goes to the private path
                // and the add-device flow path is not recorded.
                if (Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
                {
                    Navigate("privateNext");
                    return;
                }
                else
                {
                    State.Global.SetState("temp/adddevice/adddeviceflowpath", DeviceFlow.AddDeviceFlow);
                }

                //Check inputs for certain device types
                if (CommonInputsHelper.CheckPrivateDeviceTypeHasInputs(PrivateDevice.DeviceType))
                {
                    RaiseOperationComplete(new EventArgs<string>("CloseMatch"));
                }
                else
                {
                    if (PrivateDevice.DeviceId > 0)
                    {
                        SaveCompleted("true");
                    }
                    else
                    {
                        // The busy indicator shown here is hidden in SaveCompleted once the save
                        // callback arrives.
                        UIStateHelper.ShowBusy();
                        Messenger.Publish(new SaveDeviceRequestMessage() { CallBack = SaveCompleted, State = State });
                    }
                }
            }
            else
            {
                RaiseGlobalEvent(new NotSupportedException("Unexpected Event"));
            }
        }

        /// <summary>
        /// Whatever result string arrives, the step reports "Thankyou" to the host, so a save
        /// callback always ends this step.
        /// </summary>
        private void SaveCompleted(string result)
        {
            UIStateHelper.HideBusy();
            EventArgs<string> eventArgs = new EventArgs<string>("Thankyou");
            RaiseOperationComplete(eventArgs);
        }
        #endregion Helpers
    }

}
