/*
 * A view model for the screen that adds a home-control device. Each time it is activated it builds
 * a fixed list of device entries, leaves out those GlobalState blocks, and publishes the list
 * through HCDevices for binding. Clicking Add with an entry selected either navigates at once
 * (entries without a manufacturer) or downloads FAQ text for the entry's manufacturer and model.
 * The download handler then either navigates to the view named by the entry's Description or shows
 * the text in a popup. HCSelectedDevice is shared by the click and the asynchronous completion, so
 * the completion acts on whatever is selected when the download finishes.
 */
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Newtonsoft.Json;
using Ninject.Core;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using WebClient = System.Net.WebClient;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class HomeControlAddViewModel : ViewModel
    {
        /// <summary>
        /// Filled by Ninject property injection. It must be set before AddButtonClicked runs for
        /// any entry with a manufacturer, because the FAQ URL comes from it.
        /// </summary>
        [Inject]
        public WebManufacturerCache ManafacturerCache { get; set; }

        /// <summary>
        /// A new collection is built on every SetHCDevices call and only handed to HCDevices once
        /// it is complete.
        /// </summary>
        private ObservableCollection<Data.Web.Device> m_HCDeviceList;

        /// <summary>
        /// Replaced on every Add click; the completion handler is attached to each new client
        /// before its download starts.
        /// </summary>
        private WebClient m_faqClient;

        /// <summary>
        /// Entries are added in the order written, which sets their order in the collection.
        /// IsSelected is true only when no device already in GlobalState.HomeAutomationDevices has
        /// the same icon. For example, if that list holds a device whose Icon is NestSLP, the Nest
        /// entry gets IsSelected false. Description is not display text: it is the navigation
        /// target used after Add.
        /// </summary>
        private void SetHCDevices()
        {
            m_HCDeviceList = new ObservableCollection<Data.Web.Device>();
            Data.Web.Device device = null;

            // The bridge entry appears only when both product checks pass, and unlike the other
            // entries it is not run through IsBlockedHomeControlDevice. Its Manufacturer is null,
            // so Add navigates straight to "ZScanView" without a FAQ download. Its IsSelected
            // tests RFStreamingBridge even though its own Icon is Unknown.
            if (GlobalState.IsProductSupportsMooseHead
                && GlobalState.Product.HasCapability(SupportedCapability.MooseArbitration))
            {
                device = new Data.Web.Device
                {
                    Name = "ZigBee and Z-Wave devices",
                    DeviceType = DeviceType.RFStreamingBridge,
                    Manufacturer = null,
                    ModelNumber = null,
                    IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.RFStreamingBridge) == null,
                    Icon = Icon.Unknown,
                    DeviceIcon = "zigbeezwave_small.png",
                    Description = "ZScanView"
                };
                m_HCDeviceList.Add(device);
            }

            device = new Data.Web.Device
            {
                Name = "SmartThings",
                DeviceType = DeviceType.MultiDevice,
                Manufacturer = HCVendor.SmartThings.ToString(),
                ModelNumber = HCVendor.SmartThings.ToString(),
                IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.SmartThingsSLP) == null,
                Icon = Icon.SmartThingsSLP,
                DeviceIcon = "DeviceIcon_SmartThings.png",
                Description = "OAuth"
            };
            // Entries reported as blocked are dropped here, so they never reach the bound list.
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }

            device = new Data.Web.Device
            {
                Name = "Honeywell WiFi Thermostat",
                DeviceType = DeviceType.MultiDevice,
                Manufacturer = "Honeywell",
                ModelNumber = "Wi-Fi Thermostat",
                IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.HoneywellSLP) == null,
                Icon = Icon.HoneywellSLP,
                DeviceIcon = "DeviceIcon_Honeywell.png",
                Description = "OAuth"
            };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }

            device = new Data.Web.Device
            {
                Name = "Philips hue",
                Manufacturer = "Philips",
                DeviceType = DeviceType.MultiDevice,
                ModelNumber = "Hue",
                IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.Light) == null,
                DeviceIcon = "DeviceIcon_102_PhilipsHue.png",
                Icon = Icon.Light,
                Description = "Pairing"
            };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }

            device = new Data.Web.Device
                {
                    Name = HCVendor.Nest.ToString(),
                    DeviceType = DeviceType.Thermostat,
                    Manufacturer = HCVendor.Nest.ToString(),
                    ModelNumber = "thermostat",
                    IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.NestSLP) == null,
                    Icon = Icon.NestSLP,
                    DeviceIcon = "DeviceIcon_Nest.png",
                    Description = "OAuth"
                };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }

            device = new Data.Web.Device
                {
                    Name = "Lutron Bridge/Main Repeater",
                    DeviceType = DeviceType.MultiDevice,
                    Manufacturer = "Lutron",
                    ModelNumber = "Bridge/Main Repeater",
                    IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.LutronSLP) == null,
                    Icon = Icon.LutronSLP,
                    DeviceIcon = "DeviceIcon_Lutron.png",
                    Description = "OAuth"
                };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }
            // IsSelected is tested against LifxSLP, and the Icon is set to LifxSLP. Anything
            // that matches on Icon sees this entry as LIFX.
            device = new Data.Web.Device
                {
                    Name = "LIFX",
                    DeviceType = DeviceType.MultiDevice,
                    Manufacturer = "Lifx",
                    ModelNumber = "Smart Bulbs",
                    IsSelected = (GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.LifxSLP) == null),
                    Icon = Icon.LifxSLP,
                    DeviceIcon = "DeviceIcon_Lifx.png",
                    Description = "Pairing"
                };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }
            // IsSelected is tested against WemoSLP, and the Icon is set to WemoSLP.
            device = new Data.Web.Device
                {
                    Name = "WeMo",
                    DeviceType = DeviceType.MultiDevice,
                    Manufacturer = "Belkin",
                    ModelNumber = "Smart Plugs",
                    IsSelected = (GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.WemoSLP) == null),
                    Icon = Icon.WemoSLP,
                    DeviceIcon = "DeviceIcon_WeMo.png",
                    Description = "Pairing"
                };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }
            device = new Data.Web.Device
                {
                    Name = "Rheem Water Heater",
                    DeviceType = DeviceType.MultiDevice,
                    Manufacturer = "Rheem",
                    ModelNumber = "Water Heater",
                    IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.WaterHeaterSLP) == null,
                    Icon = Icon.WaterHeaterSLP,
                    DeviceIcon ="DeviceIcon_WaterHeater.png",
                    Description = "OAuth"
                };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }
            device = new Data.Web.Device
            {
                Name = HCVendor.PEQ.ToString(),
                DeviceType = DeviceType.MultiDevice,
                Manufacturer = HCVendor.PEQ.ToString(),
                ModelNumber = HCVendor.PEQ.ToString(),
                IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.PEQSLP) == null,
                DeviceIcon = "DeviceIcon_Peq.png",
                Icon = Icon.PEQSLP,
                Description = "OAuth"
            };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }
            // This entry is also marked not selected when an August device appears in
            // GlobalState.NonSupportedHomeAutomationDevices, not only in HomeAutomationDevices.
            device = new Data.Web.Device
                {
                    Name = "August",
                    DeviceType = DeviceType.MultiDevice,
                    Manufacturer = "August",
                    ModelNumber = "Smart Lock",
                    IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.AugustSLP) == null && GlobalState.NonSupportedHomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.AugustSLP) == null,
                    DeviceIcon = "DeviceIcon_August.png",
                    Icon = Icon.AugustSLP,
                    Description = "OAuth"
                };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }
            device = new Data.Web.Device
                {
                    Name = "Insteon Hub",
                    DeviceType = DeviceType.MultiDevice,
                    Manufacturer = "Insteon",
                    ModelNumber = "Hub",
                    IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.InsteonSLP) == null,
                    DeviceIcon = "DeviceIcon_Insteon.png",
                    Icon = Icon.InsteonSLP,
                    Description = "OAuth"
                };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }

            device = new Data.Web.Device
                {
                    Name = "Ecobee Thermostat",
                    DeviceType = DeviceType.MultiDevice,
                    Manufacturer = "Ecobee",
                    ModelNumber = "thermostat",
                    IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.EcobeSLP) == null,
                    DeviceIcon = "DeviceIcon_Ecobee.png",
                    Icon = Icon.EcobeSLP,
                    Description = "OAuth"
                };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }

            device = new Data.Web.Device
            {
                Name = "Qivicon Home Base",
                DeviceType = DeviceType.MultiDevice,
                Manufacturer = "Qivicon Home Base",
                ModelNumber = "Qivicon Home Base",
                IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.QiviconSLP) == null,
                DeviceIcon = "DeviceIcon_Qivicon.png",
                Icon = Icon.QiviconSLP,
                Description = "OAuth"
            };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }


            device = new Data.Web.Device
            {
                Name = "Hunter Douglas",
                DeviceType = DeviceType.MultiDevice,
                Manufacturer = "Hunter Douglas",
                ModelNumber = "PowerView Hub",
                IsSelected = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => dev.Icon == Icon.HunterDouglas) == null,
                DeviceIcon = "DeviceIcon_HunterDouglas.png",
                Icon = Icon.HunterDouglas,
                Description = "Pairing"
            };
            if (!GlobalState.IsBlockedHomeControlDevice(device, true))
            {
                m_HCDeviceList.Add(device);
            }

            // Assigning through the property raises the change notification, so bindings pick up
            // the finished list in one step.
            HCDevices = m_HCDeviceList;
        }

        private ObservableCollection<Data.Web.Device> m_HCDevices;
        /// <summary>
        /// Bound list of device entries; replaced as a whole by SetHCDevices rather than changed in
        /// place.
        /// </summary>
        public ObservableCollection<Data.Web.Device> HCDevices
        {
            get { return m_HCDevices; }
            set
            {
                m_HCDevices = value;
                RaisePropertyChanged("HCDevices");
            }
        }

        private Data.Web.Device m_HCSelectedDevice;
        /// <summary>
        /// Read by the Add click and again by the download handler after the download completes, so
        /// a change made in between affects what the handler logs, stores and navigates to.
        /// </summary>
        public Data.Web.Device HCSelectedDevice
        {
            get { return m_HCSelectedDevice; }
            set
            {
                m_HCSelectedDevice = value;
                RaisePropertyChanged("HCSelectedDevice");
            }
        }

        /// <summary>
        /// The signature matches a routed event handler, so it can be wired directly to the
        /// button's Click.
        /// </summary>
        public void AddButtonClicked(object sender, RoutedEventArgs e)
        {
            // With nothing selected it returns before the busy indicator is shown.
            if (null == HCSelectedDevice)
            {
                return;
            }
            UIStateHelper.ShowBusy();
            // Only an entry with a null or empty manufacturer takes this path; in the list built
            // here that is the ZigBee and Z-Wave entry, which navigates to "ZScanView".
            if (string.IsNullOrEmpty(HCSelectedDevice.Manufacturer))
            {
                SmartDispatcher.BeginInvoke(() => this.Navigate(HCSelectedDevice.Description));
                return;
            }
            m_faqClient = new WebClient();
            m_faqClient.DownloadStringCompleted += faqClient_DownloadStringCompleted;
            // The URL is built from the selected entry's manufacturer and model number plus the
            // active remote's product identifier; the result arrives in
            // faqClient_DownloadStringCompleted.
            m_faqClient.DownloadStringAsync(new System.Uri(ManafacturerCache.GetFAQUrl(HCSelectedDevice.Manufacturer, HCSelectedDevice.ModelNumber, GlobalState.Account.ActiveRemote.OriginalProductIdentifier)));
        }

        /// <summary>
        /// faqContent decides the outcome. If it stays empty, the handler navigates to the selected
        /// entry's Description. If it holds text, that text is shown in the FAQ popup instead.
        /// </summary>
        private void faqClient_DownloadStringCompleted(object sender, System.Net.DownloadStringCompletedEventArgs e)
        {
             string faqContent = string.Empty;
            // The first branch needs a successful download, a non-empty body, and a device that is
            // not Hue. A Hue device always falls to the else branch, even when the download
            // succeeded.
            if (e.Error == null && !string.IsNullOrEmpty(e.Result) && !GlobalState.IsHueDevice(HCSelectedDevice))
            {
                // Because && binds tighter than ||, the FAQ is shown when the device is blocked,
                // or is neither a pairing nor an OAuth device, or is non-supported. For instance,
                // if an entry is reported as an OAuth device and is neither blocked nor
                // non-supported, faqContent stays empty and the handler navigates to its
                // Description, such as "OAuth".
                if (GlobalState.IsBlockedHomeControlDevice(HCSelectedDevice, true) || (!GlobalState.IsHCPairingDevice(HCSelectedDevice) && !GlobalState.IsHCOpenAuthDevice(HCSelectedDevice) || GlobalState.IsNonSupportedHomeAutomationDevice(HCSelectedDevice)))
                {
                    faqContent = e.Result.ToString();
                }
            }
              else
            {
                // Non-supported is checked before blocked, so a device that is both gets the
                // go-to-mobile text rather than "Not Supported.".
                if (GlobalState.IsNonSupportedHomeAutomationDevice(HCSelectedDevice))
                {
                    faqContent = string.Format(Tasks_Device_AddDevice_ModelTypoView.GoToMobileText, HCSelectedDevice.Name);
                }
                else if(GlobalState.IsBlockedHomeControlDevice(HCSelectedDevice, true))
                {
                    faqContent = "Not Supported.";
                }
                // e.Error is null both for an empty body and for the Hue case, so both log the
                // no-content text.
                var stringData = e.Error == null ? " 200 response code with no content" : e.Error.Message;
                // Every trip through this branch is logged as an error start for the add-device
                // operation, with manufacturer, model and product identifier, whether or not
                // faqContent ends up set.
                ClientSideLogger.Log(TargetOperation.UDR_AddDevice, UserEventType.errorStart, TargetType.SLP, SubType.general,
                    new[]
                        {
                            new NameValuePair
                                {
                                    Name = "Device",
                                    Value = "Manufacturer : " + HCSelectedDevice.Manufacturer + " Model : " +
                                            HCSelectedDevice.ModelNumber + " Product Identifier : " +
                                            GlobalState.Account.OriginalProductIdentifier
                                },
                            new NameValuePair
                                {
                                    Name = "comment", Value = "ModelSearchUserControlModel : faqClient_DownloadStringCompleted" + stringData
                                }
                        });
            }
            // The busy indicator shown in AddButtonClicked is hidden before either navigation or
            // the popup is scheduled.
            UIStateHelper.HideBusy();
            // The selected entry is stored under "/temp/addDevice" before navigation is queued, so
            // the next view can read it.
            GlobalState.SetValue("/temp/addDevice", HCSelectedDevice);
            if(string.IsNullOrEmpty(faqContent))
            SmartDispatcher.BeginInvoke(() => this.Navigate(HCSelectedDevice.Description));
            else
            SmartDispatcher.BeginInvoke(() =>
                                            {
                                                // FaqContent is set before FaqPopUp so the popup has
                                                // its text when the FaqPopUp notification fires.
                                                FaqContent = faqContent;
                                                FaqPopUp = true;
                                            });
        }

        /// <summary>
        /// Navigates with the "cancel" target.
        /// </summary>
        public void DoneButtonClicked()
        {
            this.Navigate("cancel");
        }

        /// <summary>
        /// Has no setter and raises no notification of its own; the FaqPopUp setter raises it so
        /// the popup shows the current name. Empty when nothing is selected.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return null != HCSelectedDevice ? HCSelectedDevice.Name : string.Empty;
            }
        }

        private bool m_FaqPopUp = false;
        /// <summary>
        /// Setting this raises DeviceName as well as FaqPopUp, because the popup shows the selected
        /// device's name.
        /// </summary>
        public bool FaqPopUp
        {
            get
            {
                return m_FaqPopUp;
            }
            set
            {
                m_FaqPopUp = value;
                RaisePropertyChanged("DeviceName");
                RaisePropertyChanged("FaqPopUp");
            }
        }

        /// <summary>
        /// Built each time it is read from the "/martiniWeb/assetPath" value in GlobalState, so it
        /// follows any change to that value.
        /// </summary>
        public string FaqIconPath
        {
            get
            {
                return Tasks_Device_AddDevice_DeviceConfirmationView.FaqIconPathFormat(GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
        }

        private string m_FaqContent;
        public string FaqContent
        {
            get
            {
                return m_FaqContent;
            }
            set
            {
                m_FaqContent = value;
                RaisePropertyChanged("FaqContent");
            }
        }

        /// <summary>
        /// Only closes the popup; FaqContent keeps its text until the next download sets it again.
        /// </summary>
        public void FaqOkClick()
        {
            FaqPopUp = false;
        }

        /// <summary>
        /// The Nest message flag is reset, and the list is rebuilt on every activation so that
        /// IsSelected and the blocked checks reflect the current GlobalState.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", false);
            SetHCDevices();
        }

      }
}
