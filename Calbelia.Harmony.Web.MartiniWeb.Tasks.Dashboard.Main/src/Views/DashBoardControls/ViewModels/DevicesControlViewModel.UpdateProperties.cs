using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using AD = Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_AskToSelectDeviceControl;
using DC = Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_DevicesControl;
using ND = Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_NoDevicesUserControl;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public abstract partial class DevicesControlViewModel : ViewModel
    {
        #region public methods

        protected void UpdateProperties()
        {
            CheckToDisplayFavoritesLink();

            var imgAssetPath = GetStateValue<string>(StateType.GlobalState, "/martiniWeb/ImageAssetPath");

            var accountDevices = new ObservableCollection<Device>();
            foreach (var item in GlobalState.Account.Devices)
            {
                accountDevices.Add(item);
            }

            var entertainmentDevices = new ObservableCollection<Device>();
            
            foreach (var device in GlobalState.Account.EntertainmentDevices)
            {
                // Multi-zone devices are handled first. Child zones (a non-zero ParentDeviceId)
                // are dropped and only the parent zone gets an entry. The continue at 58 keeps a
                // parent zone out of the Sonos and HEOS grouping below.
                if (device != null && device.DeviceCapabilitiesWithPriority != null && GlobalState.IsProductSupportsMultiZone)
                {
                    if (device.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.MultiZone))
                    {
                        if (device.ParentDeviceId.HasValue && device.ParentDeviceId.Value != 0 && GlobalState.IsProductSupportsMultiZone)
                        {
                            continue;
                        }
                        else
                        {
                            entertainmentDevices.Add(device);
                            continue;
                        }
                    }
                }
                // All Sonos devices collapse into a single entry. The first one seen adds a group
                // entry. Every later Sonos device hits the continue at 85, because an entry
                // carrying the Sonos capability is already in the list.
                if (device != null && device.DeviceCapabilitiesWithPriority != null && GlobalState.ProductSupportsSonosGrouping)
                {
                    if (device.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.Sonos))
                    {
                        // The device has the Sonos capability, so see if any other device in the account also has the Sonos capability
                        // If so, it's case 2 (where there is more than one device with the Sonos capability on the home page [Code changes related to US31889])
                        if (!entertainmentDevices.Any(dev => dev != null && dev.DeviceCapabilitiesWithPriority != null &&
                                dev.DeviceCapabilitiesWithPriority.Any(pr => pr.DeviceCapability == DeviceCapabilityType.Sonos)))
                        {
                            // case 1, there was no other device, so pick the one with the most priritized Sonos Capability [Playback]
                            var deviceWithPlayback = GlobalState.Devices
                                .Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.Sonos) &&
                                            x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.Playback))
                                .FirstOrDefault();
                            // If we didn't find any device with Sonos capability, add the actual device
                            if (deviceWithPlayback == null)
                            {
                                // If no account device has both Sonos and Playback, the device at
                                // hand becomes the base of the group entry.
                                deviceWithPlayback = device;
                            }
                            // The group entry is built from a device with Playback where one
                            // exists, so the tile uses that device's data under the Sonos name.
                            Device parentDevice = GetParentDevice(deviceWithPlayback, ControllableSpeaker.Sonos);
                            entertainmentDevices.Add(parentDevice);
                            continue;  // It was a Sonos device and we've handled it.
                        }
                        continue;
                    }
                }

                //The below code is a special case for HEOS device grouping
                if (device != null && device.DeviceCapabilitiesWithPriority != null && GlobalState.ProductSupportsHEOS)
                {
                    // HEOS grouping keys on the MusicOnline capability and follows the same
                    // one-entry rule as Sonos above.
                    if (device.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.MusicOnline))
                    {
                        // The device has the MusicOnline capability, so see if any other device in the account also has the MusicOnline capability
                        // If so, it's case 2 (where there is more than one device with the MusicOnline capability on the home page [Code changes related to US31889])
                        if (!entertainmentDevices.Any(dev => dev != null && dev.DeviceCapabilitiesWithPriority != null &&
                                dev.DeviceCapabilitiesWithPriority.Any(pr => pr.DeviceCapability == DeviceCapabilityType.MusicOnline)))
                        {
                            // case 1, there was no other device, so pick the one with the most priritized MusicOnline Capability [Playback]
                            var deviceWithPlayback = GlobalState.Devices
                                .Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.MusicOnline) &&
                                            x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.Playback))
                                .FirstOrDefault();
                            // If we didn't find any device with MusicOnline capability, add the actual device
                            if (deviceWithPlayback == null)
                            {
                                deviceWithPlayback = device;
                            }
                            Device parentDevice = GetParentDevice(deviceWithPlayback, ControllableSpeaker.HEOS);
                            entertainmentDevices.Add(parentDevice);
                            continue;
                        }
                        continue;
                    }
                }
                entertainmentDevices.Add(device);
            }
            // Counts below are taken after grouping. Five Sonos speakers add 1 to the header, not
            // 5.
            HEDevices = entertainmentDevices;
            HasDevicesinEntertainmentControl = HEDevices.Count > 0;
            EntertainmentHeader = string.Format(DC.EntertainmentTabHeader, HEDevices.Count);

            var homeAutomationDevices = new ObservableCollection<Device>();

            // The three sources are merged and deduplicated by Udn. The first occurrence wins, so
            // supported devices take precedence over non-supported and Zigbee/Z-Wave entries with
            // the same Udn.
            foreach (Device homeAutomationDevice in GlobalState.HomeAutomationDevices)
            {
                if (!homeAutomationDevices.Any(d => d.Udn == homeAutomationDevice.Udn))
                {
                    homeAutomationDevices.Add(homeAutomationDevice);
                }
            }
            foreach (Device homeAutomationDevice in GlobalState.NonSupportedHomeAutomationDevices)
            {
                if (!homeAutomationDevices.Any(d => d.Udn == homeAutomationDevice.Udn))
                {
                    homeAutomationDevices.Add(homeAutomationDevice);
                }
            }
            foreach (Device homeAutomationDevice in GlobalState.ZigbeeZWaveHomeAutomationDevices)
            {
                if (!homeAutomationDevices.Any(d => d.Udn == homeAutomationDevice.Udn))
                {
                    homeAutomationDevices.Add(homeAutomationDevice);
                }
            }

            // When the product doesn't support Home Control disallow non supported devices in device list
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HC_ZIGBEE_SUPPORTED))
            {
                // Without Zigbee support HADevices is not replaced and keeps whatever value it
                // already had.
                HADevices = homeAutomationDevices;
            }
            HasDevicesinHomeControl = HADevices.Count > 0;
            HomeAutomationHeader = string.Format(DC.HomeControlTabHeader, HADevices.Count);

            // web developer bug 9749
            AccountDevices = accountDevices;
            // The account's device list is replaced by this view model's own copy.
            GlobalState.Account.Devices = AccountDevices;

            if (!GlobalState.ProductSupportsHomeAutomation)
            {
                NoDeviceTitle = DC.NoDeviceFilmstripLabel;
            }
            else
            {
                NoDeviceTitle = String.Empty;
            }

            // This import check uses the raw, ungrouped account device count, unlike the limit
            // check at 183.
            if ((AccountDevices.Count > GlobalState.Product.MaxDevicesPerAccount) && GlobalState.Product.HasCapability(SupportedCapability.CanImportMW2))
            {
                MWImportCountExceeds8 = true;
                MWImportDevicenfo = String.Format(AD.MWImportDevicenfoForHarmonySmartControlorHarmonyUltimateHub, GlobalState.Product.DisplayName);
            }
            else
            {
                MWImportCountExceeds8 = false;
            }
          
            var account = GlobalState.Account;
            // With no account, or an account without an Id, the id becomes 0.
            m_AccountId = new AccountId
            {
                Value = account == null || account.Id == null ? 0 : account.Id.Value
            };

            // The limit is checked against grouped entries, not raw account devices. With a
            // maximum of 8 and 8 entries, remaining is 0, no more devices are allowed and the
            // warning shows. With 10 entries remaining is -2.
            MoreDevicesAllowed = entertainmentDevices.Count() < GlobalState.Product.MaxDevicesPerAccount;
            NumberOfDevicesRemaining = GlobalState.Product.MaxDevicesPerAccount - entertainmentDevices.Count();
            ShowMaxDevicesWarning = NumberOfDevicesRemaining <= 0;

            // Must run after HEDevices and ShowMaxDevicesWarning are set, because it reads both.
            UpdateUIForMaxHEDevices();

            RemoteName = GlobalState.Product.DisplayName;
            // Only a count above 1 takes the plural text. 1, 0 and negative counts all get the
            // singular wording.
            DevicesCaption = NumberOfDevicesRemaining > 1 ? ND.AddDeviceDescriptionPluralFormat(RemoteName, NumberOfDevicesRemaining) : ND.AddDeviceDescriptionSingularFormat(RemoteName);

            LoadDevices();

            HasDevices = AccountDevices.Count > 0;
            DeleteConfirmationTitle = string.Format(DC.DeleteConfirmationTitle, RemoteName, DeviceName);

            // Reads RemoteName and ShowMaxDevicesWarning, so it has to stay after 185 and 189.
            UpdateHADevicesAdditionForMaxHEDevices();
            UpdateDongleAssociatedDevice();
            UpdateDeviceFAQs();

            // Rules for what tab to show on the home screen
            if (GlobalState.ProductSupportsHomeAutomation)
            {
                // The Home tab (1) is chosen only when the product supports home automation and
                // the selected device is a home-automation device. Every other case opens the
                // Activity tab (0).
                if (SelectedDevice != null && GlobalState.IsHomeAutomationDevice(SelectedDevice))
                {
                    TabSelectedTabIndex = 1; // Home Tab
                }
                else
                {
                    TabSelectedTabIndex = 0; // Activity Tab
                }
            }
            else
            {
                TabSelectedTabIndex = 0; // Activity Tab
            }
        }

        private void UpdateUIForMaxHEDevices()
        {
            if (ShowMaxDevicesWarning)
            {
                ControllableSpeakers = FindControllableSpeakersInAccount();
                // Reset before the check so a list shown earlier is hidden once no speaker entries
                // remain.
                ShowControllableSpeakersList = false;
                // If there are Controllable speakers present, then we will display the list of the same
                // Else, we will show the default text, as like earlier behavior.
                if (ControllableSpeakers != null && ControllableSpeakers.Count > 0)
                {
                    ShowControllableSpeakersList = true;
                    MaxDeviceAddedControllableSpeakerText = string.Format(AD.MaxDeviceAdded_ControllableSpeaker_Text, GlobalState.Product.DisplayName);
                }
            }
        }

        /// <summary>
        /// Based on the Controllable Speaker type, it will modify and give the parentDevice
        /// </summary>
        /// <param name="device"></param>
        /// <param name="speaker"></param>
        /// <returns></returns>
        private static Device GetParentDevice(Device device, ControllableSpeaker speaker)
        {
            // An unmatched speaker type leaves the count at 0 and both names empty.
            int speakerCount = 0;
            string displayName = "";
            string manufacturerName = "";
            switch (speaker)
            {
                case ControllableSpeaker.Sonos:
                    // The count covers every matching device in the account, not only the one
                    // passed in. With 3 Sonos devices the product name becomes SpeakersText
                    // formatted with 3.
                    speakerCount = GlobalState.Account.Devices.Count(d => GlobalState.IsSonosDevice(d));
                    displayName = "Sonos";
                    manufacturerName = "Sonos";
                    break;
                case ControllableSpeaker.HEOS:
                    speakerCount = GlobalState.Account.Devices.Count(d => GlobalState.IsHEOSDevice(d));
                    displayName = "HEOS";
                    manufacturerName = "Denon";
                    break;
            }
            // Name, maker and model are overwritten so the entry reads as the speaker brand, not
            // as the single device it came from.
            Device parentDevice = device.Convert<Device, Device>();
            parentDevice.Name = displayName;
            parentDevice.Manufacturer = manufacturerName;
            parentDevice.ModelNumber = string.Empty;
            parentDevice.ParentDeviceModel = string.Empty;
            parentDevice.resetProductName();
            string speakerDisplayText = speakerCount > 1 ? DC.SpeakersText : DC.SpeakerText;
            parentDevice.SetProductName(string.Format(speakerDisplayText, speakerCount));
            return parentDevice;
        }

        /// <summary>
        /// This method will find if the speakers [Sonos and HEOS] are present in the account.
        /// If found, the respective speakers will be added in the list, or else 'null' will be returned.
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<Device> FindControllableSpeakersInAccount()
        {
            var controllableSpeakerList = new List<Device>();
            if (HEDevices != null)
            {
                // Sonos entries need a controllable Sonos device in the account. HEOS entries need
                // any HEOS device.
                if ((GlobalState.ProductSupportsSonosGrouping) && (Enumerable.Any(GlobalState.Account.Devices, d => GlobalState.IsControllableSonos(d))))
                {
                    controllableSpeakerList.AddRange(HEDevices.Where(d => GlobalState.IsSonosParentDevice(d)));
                }
                if ((GlobalState.ProductSupportsHEOS) && (Enumerable.Any(GlobalState.Account.Devices, d => GlobalState.IsHEOSDevice(d))))
                {
                    controllableSpeakerList.AddRange(HEDevices.Where(d => GlobalState.IsHEOSParentDevice(d)));
                }
            }
            // Returns null instead of an empty collection, so callers must check for null.
            return !Enumerable.Any(controllableSpeakerList) ? null : controllableSpeakerList.ToObservableCollection();
        }

        public void UpdatePopupBindings()
        {
            RaisePropertyChanged("RefreshButtonText");
            RaisePropertyChanged("NestDevicesRefreshListDescription");
        }

        private void UpdateHADevicesAdditionForMaxHEDevices()
        {
            MaxDeviceAdded = String.Format(AD.MaxDeviceAdded, RemoteName);
            // With Zigbee support this HA-pending message replaces the default one set just above.
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HC_ZIGBEE_SUPPORTED))
            {
                MaxDeviceAdded = String.Format(AD.MaxDeviceAdded_HAPending_Singular, RemoteName);
                // IP scanning is switched on only while the device limit is not reached. This
                // method never sets it back to false.
                if (ISupportsIPDeviceScannig() && !ShowMaxDevicesWarning)
                {
                    IsIPScanEnabled = true;
                }
            }

        }

        public void AddHADeviceLinkClick(object sender, RoutedEventArgs e)
        {
            // web developer BUG 7897, at this point we open the HA token setup for them
            Navigate("AddHomeControl");
        }

        /// <summary>
        /// This will Update the DisplayFavoriteslink when selected device Ischannel changing is true
        /// </summary>
        private void CheckToDisplayFavoritesLink()
        {
            if (SelectedDevice != null)
            {
                // Only a value of true shows the link. On the remote matched at 327, streaming
                // devices, PS3 and Xbox 360 are also excluded.
                if (SelectedDevice.IsChannelChanging == true)
                {
                    if (GlobalState.IsActiveRemoteHarmony350())
                    {
                        if (GlobalState.IsStreamingDevice(SelectedDevice) || GlobalState.IsSonyPS3(SelectedDevice) || (GlobalState.IsXbox360(SelectedDevice)))
                        {
                            DisplayFavoritesLink = false;
                        }
                        else
                        {
                            DisplayFavoritesLink = true;
                        }
                    }
                    else
                    {
                        DisplayFavoritesLink = true;
                    }
                }
                else
                {
                    DisplayFavoritesLink = false;
                }
            }
            else
            {
                DisplayFavoritesLink = false;
            }
        }

        /// <summary>
        /// This will download the faqcontent for Zigbee Devices from remote server
        /// </summary>
        private void GetFaqContentForHomeAutomationDevice()
        {
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HC_ZIGBEE_SUPPORTED))
            {
                // Only one download is started per call, for the first pairing device that still
                // lacks FAQ content.
                var zigbeeDevice = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => GlobalState.IsHCPairingDevice(dev) && string.IsNullOrEmpty(dev.FaqContent));

                if (zigbeeDevice != null && GlobalState.Account != null)
                {
                    // A new client replaces the field on each call, and the completion handler is
                    // attached to that new instance.
                    faqClient = new WebClient();
                    faqClient.DownloadStringCompleted += Device_FaqClient_DownloadStringCompleted;
                    faqClient.DownloadStringAsync(new Uri(ManufacturerCache.GetFAQUrl(zigbeeDevice.Manufacturer, zigbeeDevice.ModelNumber, GlobalState.Account.ActiveRemote.OriginalProductIdentifier)));
                } // Update DeviceFaq for HEDevices
                else
                {
                    // Entertainment device FAQs are updated only when no home-control download is
                    // needed. Without Zigbee support neither update happens here.
                    UpdateDeviceFaqs_HEDevices();
                }
            }
        }
        #endregion
    }
}
