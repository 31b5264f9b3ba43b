/*
 * Drives a page that pairs an auto-detected IP device with a PIN through a hub. On activation it
 * reads the device from the global "/temp/addDevice" slot, builds the header and note texts, then
 * either provisions the hub or syncs it directly; a successful sync sends a start-pairing request.
 * When the user submits the PIN, a finish-pairing request is sent, and a success saves a transport
 * value on the matching account device before navigating away, while PIN or unknown-device errors
 * set IsPairingFailed for the view. Each asynchronous step subscribes to one HBusCommunicator
 * completion event and unsubscribes inside its handler, so the flow runs as a chain of callbacks
 * on one shared communicator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class PairIPDeviceViewModel : ViewModel
    {
        /// <summary>
        /// Injected communicator. Its ActiveUnit and Operating values decide whether pairing
        /// requests may be sent, and it is passed to the lazily built HBusCommunicator.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        /// <summary>
        /// Resource path prefix that PairdeviceImagePath puts in front of the chosen image file
        /// name.
        /// </summary>
        private const string imagePrefix = "/Web.MartiniWeb.Tasks.Device.AddDevice;Component/Assets/Images/";

        private Calbelia.Harmony.Web.Data.Web.Device m_CurrentDevice;

        private string m_Pin;

        /// <summary>
        /// Set by the completion handlers on error codes 607 and 592. It is cleared again only when
        /// the Pin setter receives a different value.
        /// </summary>
        private bool m_IsPairingFailed;

        string m_HeaderText = string.Empty;

		string m_NoteText = string.Empty;

        public Calbelia.Harmony.Web.Data.Web.Device CurrentDevice
        {
            get { return m_CurrentDevice; }
            // Many read-only properties are computed from CurrentDevice, so the setter raises
            // change notices for all of them and bindings re-read the new texts, image and
            // visibility.
            set
            {
                m_CurrentDevice = value;
                this.RaisePropertyChanged("CurrentDevice");
                this.RaisePropertyChanged("PairDeviceInformation");
                this.RaisePropertyChanged("PairdeviceImagePath");
                this.RaisePropertyChanged("InvalidPinText");
                this.RaisePropertyChanged("TextMargin");
                this.RaisePropertyChanged("WatermarkPinText");
                this.RaisePropertyChanged("HeaderText");
                this.RaisePropertyChanged("NoteText");
                this.RaisePropertyChanged("SkipButtonText");
                this.RaisePropertyChanged("IsNoteVisible");
					   
            }
        }

	    public string HeaderText
        {
            get { return m_HeaderText; }
            set 
            { 
                m_HeaderText = value;
                this.RaisePropertyChanged("HeaderText");
            }
        }
        public string NoteText
        {
            get { return m_NoteText; }
            set
            {
                m_NoteText = value;
                this.RaisePropertyChanged("NoteText");
            }
        }
        public string SkipButtonText
        {
            get 
            {
                // Shows Cancel only outside guided mode when the device is null or already has an
                // Id; otherwise it shows Skip. For example, in guided mode the label is always
                // Skip.
                return ((!GlobalState.GetValue<bool>("/martiniWeb/isGuided")) && (this.CurrentDevice == null || this.CurrentDevice.Id != null)) ? PairIPDeviceView.CancelButtonText : PairIPDeviceView.SkipButtonText;
            }
        }

        public string PairDeviceInformation
        {
            get
            {
                // Starts from the default text. The hopper check is made first, so a device
                // matching both checks gets the hopper text. The IP-device text inserts the
                // manufacturer, or an empty string when there is no device.
                string pairInformation = PairIPDeviceView.PairInformationForJoey;
                if (GlobalState.IsDishHopper(CurrentDevice))
                {
                    pairInformation = PairIPDeviceView.PairInformationForDishHopper;
                } 
                else if (GlobalState.IsPairableIPDevice(CurrentDevice))
                {
                    pairInformation = String.Format(PairIPDeviceView.PairInformationForIPTV, CurrentDevice != null ? CurrentDevice.Manufacturer : "");
                }

                return pairInformation;
            }
        }

        public string PairdeviceImagePath
        {
            get
            {
               // Both non-default branches select the same file. Only devices that fail both
               // checks keep the default image.
               string imagePath = "pairing_joey.png";
                if (GlobalState.IsDishHopper(CurrentDevice)) 
                { 
                    imagePath = "pairing_hopper.png"; 
                }
                else if (GlobalState.IsPairableIPDevice(CurrentDevice))
                {
                    imagePath = "pairing_hopper.png";
                }
                return imagePrefix + imagePath;
            }
        }

        public string TextMargin
        { get { return GlobalState.IsDishJoey(CurrentDevice) ? "-180, -490, 0, 20" : "-40, -490, 0, 20"; } }
        
        public string Pin
        {
            get { return m_Pin; }
            set
            {
                // Clears the failure flag only when the text actually changes. Editing the PIN
                // therefore hides the error, but setting the same value again does not.
                if(m_Pin!=value && IsPairingFailed)
                {
                    IsPairingFailed = false;
                }

                m_Pin = value;
                this.RaisePropertyChanged("Pin");
                // IsNextButtonEnabled depends on Pin, so its change notice is raised here as well.
                this.RaisePropertyChanged("IsNextButtonEnabled");
                this.RaisePropertyChanged("WatermarkPinText");
              
            }
        }

        /// <summary>
		/// Gets the id of the account device that matches the current auto-detected device.
		/// </summary>
		public string DeviceId
		{
			get
			{
				string num = null;
				// Finds the account device whose auto-detected device has the same Id as the
				// current one. If there is no current device or no match, the property returns
				// null, and both pairing requests then carry a null deviceId.
				Calbelia.Harmony.Web.Data.Web.Device device = GlobalState.Account.Devices.FirstOrDefault(dev => ((dev != null) && (dev.AutoDetectedDevice != null) && (CurrentDevice != null) && (CurrentDevice.AutoDetectedDevice != null) && (dev.AutoDetectedDevice.Id == CurrentDevice.AutoDetectedDevice.Id)));
				if (device != null)
				{
					num = device.DeviceId.ToString();
				}
				return num;
			}
		}

        public string WatermarkPinText
        {
            // Begins as PairIPDeviceView.EnterPin through the field initializer, and Initialize
            // sets it to that value again on each activation.
            get { return m_WatermarkPinText; }
            set
            {
                m_WatermarkPinText = value;
                this.RaisePropertyChanged("WatermarkPinText");
            }
        }

        public string InvalidPinText
        {
            get 
            {
                string invalidPinText = PairIPDeviceView.InvalidPinText;
                // Pairable IP devices get the pairing-failed wording instead of the invalid-PIN
                // wording.
                if (GlobalState.IsPairableIPDevice(CurrentDevice))
                {
                    invalidPinText = PairIPDeviceView.PairingFailedText;
                }
                return invalidPinText;
            }
        }

        public bool IsNextButtonEnabled
        {
            get 
            {
                // Requires an active unit and a non-empty PIN. Pin raises this property's change
                // notice, but ActiveUnit changes do not.
                return this.RemoteCommunicator.ActiveUnit != null && !string.IsNullOrEmpty(this.Pin);
            }
        }

        public bool IsPairingFailed
        {
            get { return m_IsPairingFailed; }
            set
            {
                m_IsPairingFailed = value;
                this.RaisePropertyChanged("IsPairingFailed");
            }
        }

        public bool IsNoteVisible
        {
            // This condition is the exact negation of the Cancel case in SkipButtonText, so the
            // note is visible precisely when the button reads Skip.
            get { return (GlobalState.GetValue<bool>("/martiniWeb/isGuided") || (this.CurrentDevice != null && this.CurrentDevice.Id == null)); }
				
        }

        private HBusCommunicator m_HBusCommunicator;
        string m_WatermarkPinText = PairIPDeviceView.EnterPin;
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                // Created once on first use and then reused. Event subscriptions and IsRFHotMode
                // set in one step are still in place for the next one.
                if (this.m_HBusCommunicator == null)
                {
                    this.m_HBusCommunicator = new HBusCommunicator(this.RemoteCommunicator);
                }
                return this.m_HBusCommunicator;
            }
        }

        /// <summary>
        /// The order matters: busy is shown first, then Initialize loads CurrentDevice, and
        /// ProvisionHub runs after that because the later pairing steps read CurrentDevice.
        /// </summary>
        protected override void Activated()
        {
            UIStateHelper.ShowBusy();
			this.Initialize();
			this.ProvisionHub();
			base.Activated();
        }

        protected override void Deactivated()
        {
            // Clears the shared slot so the next activation reads whatever device is placed there
            // next, and resets the PIN for a fresh start.
            GlobalState.SetValue<Calbelia.Harmony.Web.Data.Web.Device>("/temp/addDevice", null);
			this.Pin = string.Empty;
			base.Deactivated();
        }
		private void Initialize()
        {

            
			this.Pin = string.Empty;
			// The slot must hold a device before activation, because the lines below read
			// Manufacturer without a null check.
			this.CurrentDevice = GlobalState.GetValue<Calbelia.Harmony.Web.Data.Web.Device>("/temp/addDevice");
			string pairText = string.Empty;
			// Example: a pairable IP device from manufacturer "Maker" gives "Maker TV"; any other
			// device with model "M1" gives "Maker M1".
			if (GlobalState.IsPairableIPDevice(this.CurrentDevice))
			{
				pairText = this.CurrentDevice.Manufacturer + " TV";
			}
			else
			{
				pairText = this.CurrentDevice.Manufacturer + " " + this.CurrentDevice.ModelNumber;
			}
			// Both texts are resource format strings with the device description filled in.
			this.HeaderText = String.Format(PairIPDeviceView.HeaderText, pairText);
			this.NoteText = String.Format(PairIPDeviceView.NoteText, pairText);
			this.WatermarkPinText = PairIPDeviceView.EnterPin;
		}
        public void HandleCancelClick()
        {
            // Takes the current device out of the shared scanned-device list, if that list exists
            // and is non-empty, before navigating. The list is looked up from global state on each
            // access.
            if (this.CurrentDevice != null && GlobalState.GetValue<List<Data.Web.Device>>("martiniweb/scannedHEPairDevices") != null && GlobalState.GetValue<List<Data.Web.Device>>("martiniweb/scannedHEPairDevices").Count > 0)
            {
                GlobalState.GetValue<List<Data.Web.Device>>("martiniweb/scannedHEPairDevices").Remove(this.CurrentDevice);
                
            }
            // Passes false, so with no IPMapDeviceList in interaction state the page navigates to
            // "cancel".
            this.NavigateNext(false);
        }
        /// <summary>
        /// Handles the next button click event
        /// </summary>
        public void HandleNextClick()
        {
            // Busy stays visible until FinishIPPair reaches an error branch or its completion
            // handler hides it.
            UIStateHelper.ShowBusy();
			this.FinishIPPair();
        }
        /// <summary>
        /// Navigates to next stage.

        /// </summary>
        private void NavigateNext(bool isPaired)
        {

            // The route is chosen inside a delegate queued through SmartDispatcher. Callers
            // include asynchronous completion handlers.
            SmartDispatcher.BeginInvoke(() =>
            {
                // When interaction state holds an IPMapDeviceList, that list decides the route and
                // isPaired is ignored. A non-empty list always leads to "paired".
                if (this.State.Interaction.GetState<List<Data.Web.Device>>("IPMapDeviceList") != null)
                {
                    List<Data.Web.Device> deviceScan = this.State.Interaction.GetState<List<Data.Web.Device>>("IPMapDeviceList");
                    if (deviceScan != null && deviceScan.Count > 0)
                        {
                            this.Navigate("paired");
                            return;

                        }
                        else
                        {
                            // An empty list leads to "cancel" outside guided mode. In guided mode
                            // the following check is reached with a zero count, so it navigates to
                            // "paired".
                            if (!GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                            {
                                Navigate("cancel");
                            }
                            else
                            {
                                if (deviceScan != null && deviceScan.Count == 0)
                                {
                                    Navigate("paired");
                                    return;
                                }

                                    GlobalState.SetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch", null);

                                this.Navigate("IpDeviceScanningView");
                                return;
                                }
                            }
                        return;
                    }

				// Without a stored list, the caller's flag picks the route.
				if (isPaired)
                {
                    this.Navigate("paired");
                }
                else
                {
                    this.Navigate("cancel");
                }
            });
        }
        /// <summary>
        /// This function is to provision the RF Hub
        /// </summary>
        private void ProvisionHub()
        {
			// Products with the Hotspot capability skip provisioning: hot mode is turned off and
			// the hub sync starts at once. Other products provision first in RF mode, and the sync
			// starts from the provision handler.
			if (GlobalState.Product.HasCapability(SupportedCapability.Hotspot, false))
            {
                this.HBusCommunicator.IsRFHotMode = false;
                this.HBusCommunicator.OnInitiateHubSyncCompleted += new System.EventHandler<JsonAbstractPostResponseEventArgs>(hbusCommunicator_OnInitiateHubSyncCompleted);
                this.HBusCommunicator.InitiateHubSync(null, null, 0);
            }
            else
            {
                this.HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.Hotspot, false)
                   ;
                this.HBusCommunicator.OnHubProvisionCompleted += new EventHandler<JsonPostResponseEventArgs<ProvisionInfo>>(hbusCommunicator_OnHubProvisionCompleted);
                this.HBusCommunicator.InitiateHubProvision(RemoteMode.Rf, 180000);
            }

        }
        /// <summary>
        /// This event is fired when the ProvisionHub is completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void hbusCommunicator_OnHubProvisionCompleted(object sender, JsonPostResponseEventArgs<ProvisionInfo> args)
        {
            // Unsubscribes first, so a later provision cannot stack duplicate handlers. C# removes
            // the delegate because it has the same target and method.
            this.HBusCommunicator.OnHubProvisionCompleted -= new EventHandler<JsonPostResponseEventArgs<ProvisionInfo>>(hbusCommunicator_OnHubProvisionCompleted);
			ClientSideLogger.Log((Library.Common.TargetOperation)116, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
			{
			    new NameValuePair
			    {
			        Name = "comment",
			        Value = "PairIPDeviceViewModel:OnHubProvisionCompleted"
			    }
			});
            // Continues to the hub sync only on code 200 with data. Any other result logs the
            // error code and ends the flow with busy hidden and no navigation.
            if (args.ErrorCode == 200 && args != null && args.Data != null)
            {
                this.HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.Hotspot, false);
                this.HBusCommunicator.OnInitiateHubSyncCompleted += new System.EventHandler<JsonAbstractPostResponseEventArgs>(hbusCommunicator_OnInitiateHubSyncCompleted);
                this.HBusCommunicator.InitiateHubSync(null, null, 0);
            }
            else
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)116, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel:OnHubProvisionFailed"                     
				    },
				    new NameValuePair
				    {
				        Name = "Error",
				        Value = args.ErrorCode.ToString()
				    }
				});
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// This event is fired when InitiatHubSync is competed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void hbusCommunicator_OnInitiateHubSyncCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
			ClientSideLogger.Log((Library.Common.TargetOperation)45, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
			{
			    new NameValuePair
			    {
			        Name = "comment",
			        Value = "PairIPDeviceViewModel:OnInitiateHubSyncCompleted"
			    }
			});
            this.HBusCommunicator.OnInitiateHubSyncCompleted -= new System.EventHandler<JsonAbstractPostResponseEventArgs>(hbusCommunicator_OnInitiateHubSyncCompleted);
            // A non-200 result ends the flow here. On 200 the start-pairing request is sent next.
            if (e.ErrorCode != 200)
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)116, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel:OnHubSyncFailed"
				    },
				    new NameValuePair
				    {
				        Name = "Error",
				        Value = e.ErrorCode.ToString()
				    }
				});
                UIStateHelper.HideBusy();
            }
            else
            {
                this.StartPrePairingPowerOn();
            }
        }
        /// <summary>
        /// This function is to starts the PowerOn
        /// </summary>
        private void StartPrePairingPowerOn()
        {
            // Hot mode is turned off before the request on Hotspot products. The completion
            // handler turns it back on for every product.
            if (GlobalState.Product.HasCapability(SupportedCapability.Hotspot, false))
            {
                this.HBusCommunicator.IsRFHotMode = false;
            }

            // Sends only while a unit is active and not operating; otherwise it logs and hides
            // busy. CurrentDevice.AutoDetectedDevice must be non-null for the request below.
            if (this.RemoteCommunicator.ActiveUnit != null && !this.RemoteCommunicator.Operating)
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)116, (UserEventType)1, (TargetType)7, (SubType)1, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel:StartPrePairingPowerOn"
				    }
				});
                this.HBusCommunicator.OnStartIPPairCompleted += new System.EventHandler<JsonPostResponseEventArgs<string>>(this.HBusCommunicator_OnPrePairingPowerOnCompleted);
                this.HBusCommunicator.StartIPPairing(new IPPairRequest
                {
                    uid = CurrentDevice.AutoDetectedDevice.Id,
                    deviceId = DeviceId
                });
            }
            else
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)116, (UserEventType)1, (TargetType)7, (SubType)1, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel: Error in StartPrePairingPowerOn"
				    }
				});
                UIStateHelper.HideBusy();
            }
        }
        /// <summary>
        /// This functon is to initiate the power on
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HBusCommunicator_OnPrePairingPowerOnCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            // Hot mode is restored before the result is examined, so it is on again whatever the
            // outcome.
            this.HBusCommunicator.IsRFHotMode = true;
            this.HBusCommunicator.OnStartIPPairCompleted -= new System.EventHandler<JsonPostResponseEventArgs<string>>(this.HBusCommunicator_OnPrePairingPowerOnCompleted);
			ClientSideLogger.Log((Library.Common.TargetOperation)214, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
			{
			    new NameValuePair
			    {
			        Name = "comment",
			        Value = "PairIPDeviceViewModel:HBusCommunicator_OnPrePairingPowerOnCompleted"
			    }
			});
            if (e.ErrorCode == 200)
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)215, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel: Powered On successsfully."
				    }
				});
                // For pairable IP devices, a 200 here with no earlier failure already completes
                // pairing: the transport value is saved and the page navigates without a PIN
                // submission. After a wrong-PIN retry the flag is still true, so this step does
                // not do that.
                if (GlobalState.IsPairableIPDevice(CurrentDevice) && !this.IsPairingFailed)
                {
                    UpdateTransportType();
                }
            }
            else if (e.ErrorCode == 607) // Wrong PIN
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)215, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel: Powered On Failed."
				    }
				});
                // Makes the view show InvalidPinText. The flag stays set until the user changes
                // the PIN.
                this.IsPairingFailed = true;
            }
            else if (e.ErrorCode == 592)
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)215, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel: Unknown Device in Powered On."
				    }
				});
                this.IsPairingFailed = true;
            }
            // Busy is hidden for every code. Codes other than 200, 607 and 592 set no flag, so no
            // error is shown.
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Completes the IPPair
        /// </summary>
        private void FinishIPPair()
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.Hotspot, false))
            {
                this.HBusCommunicator.IsRFHotMode = false;
            }
			// The same guard as the start step: without an active, idle unit the request is not
			// sent and busy is hidden.
			if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating)
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)116, (UserEventType)1, (TargetType)7, (SubType)1, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel:FinishIPPair"
				    }
				});
                this.HBusCommunicator.OnFinishIPPairCompleted += new System.EventHandler<JsonPostResponseEventArgs<string>>(this.HBusCommunicator_OnFinishIPPairCompleted);
                var pin = this.Pin;
                // Pairable IP devices send the PIN in the HTTP Basic authorization format; other
                // devices send it unchanged. renewpin always carries the raw PIN.
                if (GlobalState.IsPairableIPDevice(this.CurrentDevice))
                {
                    // Example: PIN "1234" becomes ":1234", which Base64-encodes to "OjEyMzQ=",
                    // giving "Basic OjEyMzQ=".
                    pin = this.GetFormattedPin("Basic", "", this.Pin);
                }
                this.HBusCommunicator.FinishIPPairing(new IPPairRequest
                {
                    uid = CurrentDevice.AutoDetectedDevice.Id,
                    pin = pin,
                    deviceId = DeviceId,
                    renewpin = this.Pin
                });
            }
            else
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)116, (UserEventType)1, (TargetType)7, (SubType)1, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel: Error in FinishIPPair"
				    }
				});
                UIStateHelper.HideBusy();
            }

        }

        /// <summary>
        /// This function is called after the completion of the IPPairing operation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HBusCommunicator_OnFinishIPPairCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            // Restores hot mode and removes this handler before checking the result, matching the
            // start-pairing handler.
            this.HBusCommunicator.IsRFHotMode = true;
            this.HBusCommunicator.OnFinishIPPairCompleted -= new System.EventHandler<JsonPostResponseEventArgs<string>>(this.HBusCommunicator_OnFinishIPPairCompleted);

			ClientSideLogger.Log((Library.Common.TargetOperation)215, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
			{
			    new NameValuePair
			    {
			        Name = "comment",
			        Value = "PairIPDeviceViewModel:HBusCommunicator_OnFinishIPPairCompleted"
			    }
			});
            if (e.ErrorCode == 200)
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)215, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel: Paired successsfully."
				    }
				});
                // Starts the save and navigation. Execution then continues to the HideBusy call
                // below.
                UpdateTransportType();
            }
            else if (e.ErrorCode == 607) // Wrong PIN
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)215, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel: Pairing Failed."
				    }
				});
                // The flag is set before the retry, so a successful restarted start step does not
                // save the transport value itself.
                this.IsPairingFailed = true;
                if (GlobalState.IsPairableIPDevice(CurrentDevice))
                {
                    // On a pairable IP device, a wrong PIN restarts the start-pairing step. That
                    // step hides busy on its own paths, which is why this branch returns early.
                    StartPrePairingPowerOn();
                    return;
                }
            }
            else if (e.ErrorCode == 592)
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)215, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel: Unknown Device in Pairing."
				    }
				});
                this.IsPairingFailed = true;
            }
            UIStateHelper.HideBusy();

        }

        /// <summary>
        /// This function is to format the pin
        /// </summary>
        /// <param name="Authorization"></param>
        /// <param name="Username"></param>
        /// <param name="Pin"></param>
        /// <returns>string</returns>
        private string GetFormattedPin(string Authorization, string Username, string Pin)
        {
            string formattedPin = string.Empty;

            // An empty or null PIN yields an empty string, not "Basic " alone.
            if (string.IsNullOrEmpty(Pin))
            {
                return formattedPin;
            }
            // A null username is treated as empty, giving "username:pin" before UTF-8 encoding and
            // Base64.
            var authStr = (Username ?? string.Empty) + ":" + Pin;
            string encoded = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(authStr));
            formattedPin = Authorization + " " + encoded;

            return formattedPin;
        }

        /// <summary>
        /// This function is to update the TransportType based on the connected device
        /// </summary>
        private void UpdateTransportType()
        {
			ClientSideLogger.Log((Library.Common.TargetOperation)215, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
			{
			    new NameValuePair
			    {
			        Name = "comment",
			        Value = "PairIPDeviceViewModel: Start Update Transport Type."
			    }
			});
            // The same auto-detected Id match that DeviceId uses, returning the account device
            // object itself so that it can be changed.
            Calbelia.Harmony.Web.Data.Web.Device device = GlobalState.Account.Devices.FirstOrDefault(dev => ((dev != null) && (dev.AutoDetectedDevice != null) && (CurrentDevice != null) && (CurrentDevice.AutoDetectedDevice != null) && (dev.AutoDetectedDevice.Id == CurrentDevice.AutoDetectedDevice.Id)));
            if (device != null)
            {
                // The transport field is set to one of two fixed values, depending on the device's
                // TCP control capability.
                if (GlobalState.HasTCPControlCapability(device.DeviceCapabilitiesWithPriority))
                {
                    device.Transport = 129;
                }
                else
                {
                    device.Transport = 65;
                }
                // The saved operation carries the changed device and the account Id.
                // UpdateExistingDeviceCompleted runs when the save finishes.
                var operation = new UpdateUserDeviceOperation { Device = device };
                operation.ParentAccount = GlobalState.Account.Id;
                DeviceManager.UpdateMyDataAsync(operation, UpdateExistingDeviceCompleted, device.DeviceId);
            }
            else
            {
                // When no account device matches, nothing is saved and the page navigates as
                // paired.
                this.NavigateNext(true);
            }

        }

        protected void UpdateExistingDeviceCompleted(System.Collections.Generic.Dictionary<Guid, AbstractId> results, ResponseData response)
        {
            // The result is only logged. Success and failure continue the same way below.
            if (response != null && response.Error == null)
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)215, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel: End Update Transport Type."
				    }
				});
            }
            else
            {
				ClientSideLogger.Log((Library.Common.TargetOperation)215, (UserEventType)1, (TargetType)7, (SubType)3, new NameValuePair[]
				{
				    new NameValuePair
				    {
				        Name = "comment",
				        Value = "PairIPDeviceViewModel: Error Update Transport Type."
				    }
				});

            }
            // Removes the device from the shared scanned list, as the cancel handler does.
            if (this.CurrentDevice != null && GlobalState.GetValue<List<Data.Web.Device>>("martiniweb/scannedHEPairDevices") != null && GlobalState.GetValue<List<Data.Web.Device>>("martiniweb/scannedHEPairDevices").Count > 0)
            {
                GlobalState.GetValue<List<Data.Web.Device>>("martiniweb/scannedHEPairDevices").Remove(this.CurrentDevice);

            }
            // Always navigates as paired, even when the save reported an error.
            this.NavigateNext(true);
        }

    }
}
