/*
 * View model for a dashboard panel that shows details for one selected device. Whenever the shared
 * state list changes, it reads that device from GlobalState. From it, the device-type checks and
 * the product capabilities, it derives a display name, visibility flags and label strings, and
 * raises PropertyChanged so the bindings refresh. Click handlers either publish Messenger requests
 * or write temporary GlobalState keys before calling Navigate, so the target view finds its input
 * in shared state. Deleting an automation device runs as a chain: a hub-info request through
 * HBusCommunicator, deferred while the communicator is busy, then a DeviceDeleteRequest on
 * success. On failure it detours to a connect view and sets a flag that StateListChanged later
 * consumes to resume the delete.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls.Converters;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Resources_Tasks_Dashboard_Main_HarmonyTouchDevicesUserControl = Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_HarmonyTouchDevicesUserControl;
using Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl = Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks_Dashboard_Main_MolsonDevicesUserControl;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    [SuppressMessage("Microsoft.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed. Suppression is OK here.")]
    public class HarmonyTouchDevicesUserControlModel : ViewModel
    {
        /// <summary>
        /// Opened in a new browser window by HandleSupportArticle; it is the only use of this
        /// constant in the class.
        /// </summary>
        private const string _scenesSupportLink = "https://support.example/en/scenes-support-article";

        /// <summary>
        /// Set by Ninject property injection, so it can still be null when read;
        /// DeleteAutomationDeviceClick checks for that before using it.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        private string deviceName;

        public string DeviceName
        {
            get
            {
                return deviceName;
            }

            set
            {
                // Comparing before assigning avoids raising a notification when StateListChanged
                // writes the same name again.
                if (deviceName != value)
                {
                    deviceName = value;
                    RaisePropertyChanged("DeviceName");
                }
            }
        }

        public string CreateCustomName
        {
            get
            {
                return m_CreateCustomName;
            }

            set
            {
                // Unlike DeviceName, this setter notifies even when the value is unchanged.
                m_CreateCustomName = value;
                RaisePropertyChanged("CreateCustomName");
            }
        }

        public string ManageSettingsActionText
        {
            get
            {
                return manageSettingsActionText;
            }

            set
            {
                if (manageSettingsActionText != value)
                {
                    manageSettingsActionText = value;
                    RaisePropertyChanged("ManageSettingsActionText");
                }
            }
        }

        public string ManageSettingsDescription
        {
            get
            {
                return manageSettingsDescription;
            }

            set
            {
                if (manageSettingsDescription != value)
                {
                    manageSettingsDescription = value;
                    RaisePropertyChanged("ManageSettingsDescription");
                }
            }
        }

        public string GotoMSSetupText
        {
            // The text is built from DeviceName whenever it is non-empty; the empty setter leaves
            // it as it is.
            get
            {
                // When DeviceName is null or empty, the getter returns the last text it built, or
                // null if it never built one.
                if (!string.IsNullOrEmpty(DeviceName))
                {
                    m_GotoMSSetupText = string.Format(
                        Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.GotoMSSetupText,
                        DeviceName);
                }

                return m_GotoMSSetupText;
            }

            set
            {
            }
        }

        public Device SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }

            set
            {
                // No equality check is made, so reassigning the same device still refreshes every
                // dependent binding.
                m_SelectedDevice = value;

                // The properties listed here have no backing fields and are recomputed from
                // SelectedDevice on each read. Any new property that depends on the device must be
                // added to this list, or its binding keeps showing the value for the previous
                // device.
                RaisePropertyChanged("SelectedDevice");
                RaisePropertyChanged("SuppressRemove");
                RaisePropertyChanged("SuppressRename");
                RaisePropertyChanged("ViewDevicesLinkText");
                RaisePropertyChanged("ViewDevicesDescription");
                RaisePropertyChanged("RefreshLinkDescription");
                RaisePropertyChanged("IsSupportedHCDevice");
                RaisePropertyChanged("IsDeviceDetailsVisible");
                RaisePropertyChanged("IsEditVisible");
                RaisePropertyChanged("ShowPairHueLink");
                RaisePropertyChanged("IsNonSupportedHomeAutomationDevice");
                RaisePropertyChanged("IsDeleteAndEditVisible");
                RaisePropertyChanged("IsSupportedHCDeviceWithRefresh");
                RaisePropertyChanged("IsSupportedHCDeviceWithRelogin");
                RaisePropertyChanged("RefreshLinkText");
                RaisePropertyChanged("ReloginDesc");
                RaisePropertyChanged("ReloginTitle");
                RaisePropertyChanged("ShowPairHopperLink");
                RaisePropertyChanged("PairDeviceText");
                RaisePropertyChanged("PairDeviceDescriptionText");
                RaisePropertyChanged("ShowZonesInDevice");
                RaisePropertyChanged("ShowGroupedSpeakers");
                RaisePropertyChanged("ShowChangeZoneSettings");
                RaisePropertyChanged("ShowDeleteZones");
                RaisePropertyChanged("ShowEditDeletePanel");
                RaisePropertyChanged("IsHueDevice");
            }
        }

        /// <summary>
        /// Replaces whatever name StateListChanged built earlier with the model name produced by
        /// the converter. Only the value argument is passed; the target type, parameter and culture
        /// are null.
        /// </summary>
        private void TweakDeviceNameForMultiZoneDevices(Device selectedDevice)
        {
            if (selectedDevice != null)
            {
                var converter = new WebMultiZoneDeviceToModelNameConverter();
                DeviceName = converter.Convert(selectedDevice, null, null, null).ToString();
            }
        }

        public string ViewDevicesDescription
        {
            get
            {
                // With no device selected, the placeholder is filled with an empty string rather
                // than throwing.
                return string.Format(Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.ViewDevicesDescription, SelectedDevice != null ? SelectedDevice.Name : string.Empty);
            }
        }

        public string LearnMoreText
        {
            get
            {
                return Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.SyncConflictCheckView.LearnMoreText;
            }
        }

        public string RefreshLinkDescription
        {
            get
            {
                // The checks run in order, so a device that matches both IsHunterDouglasDevice and
                // IsHCPairingDevice gets the first description.
                if (GlobalState.IsHunterDouglasDevice(SelectedDevice))
                {
                    return Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.RefreshHunterDescription;
                }

                if (GlobalState.IsHCPairingDevice(SelectedDevice))
                {
                    return Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.ScenesRefreshDescription;
                }

                // This is the fallback for every other device. Its placeholder takes the
                // manufacturer, or an empty string when no device is selected.
                return string.Format(Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.RefreshLinkDescription, SelectedDevice != null ? SelectedDevice.Manufacturer : string.Empty);
            }
        }

        public string ReloginDesc
        {
            get
            {
                if (GlobalState.IsHueDevice(SelectedDevice))
                {
                    return string.Format(Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.ScenesReloginDescription);
                }

                return string.Format(Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.ReloginDesc, SelectedDevice != null ? SelectedDevice.Manufacturer : string.Empty);
            }
        }

        public bool IsHueDevice
        {
            get
            {
                return GlobalState.IsHueDevice(SelectedDevice);
            }
        }

        public string PairDeviceText
        {
            get
            {
                // The manufacturer and model are joined with one space: "Maker" and "M1" fill the
                // placeholder as "Maker M1".
                return string.Format(Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.PairDeviceText, SelectedDevice != null ? (SelectedDevice.Manufacturer + " " + SelectedDevice.ModelNumber) : string.Empty);
            }
        }

        public string PairDeviceDescriptionText
        {
            get
            {
                return string.Format(Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.PairDeviceDescriptionText, SelectedDevice != null ? (SelectedDevice.Manufacturer + " " + SelectedDevice.ModelNumber) : string.Empty);
            }
        }

        public bool IsDeviceBluetoothSupported
        {
            get
            {
                return m_IsDeviceBluetoothSupported;
            }

            set
            {
                m_IsDeviceBluetoothSupported = value;
                RaisePropertyChanged("IsDeviceBluetoothSupported");
            }
        }

        public bool ShowChangeDeviceSettings
        {
            get
            {
                return m_ShowChangeDeviceSettings;
            }

            set
            {
                m_ShowChangeDeviceSettings = value;
                RaisePropertyChanged("ShowChangeDeviceSettings");
            }
        }

        /// <summary>
        /// Starts as true, so the delete option counts as allowed until something sets this to
        /// false.
        /// </summary>
        private bool m_isDeviceDeletable = true;

        public bool IsDeviceDeletable
        {
            get
            {
                return m_isDeviceDeletable;
            }

            set
            {
                m_isDeviceDeletable = value;
                RaisePropertyChanged("IsDeviceDeletable");
            }
        }

        private HBusCommunicator m_HBusCommunicator;
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                // Created once, on first access, from the RemoteCommunicator present at that
                // moment. The same instance is reused afterwards, so the completion handler
                // subscribes to and unsubscribes from one object.
                return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator));
            }
        }

        public HarmonyTouchDevicesUserControlModel() : base()
        { }

        /// <summary>
        /// Runs each time shared state changes. Every step after the device is read overwrites
        /// values set by earlier steps, so the order below decides which display name and flags
        /// win.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            this.SelectedDevice = GlobalState.GetValue<Device>("temp/DashboardSelectedDevice");

            // With no device, the method returns here. The name, texts and flags then keep their
            // values from the previously selected device; only the computed properties reflect the
            // null.
            if (m_SelectedDevice == null)
            {
                return;
            }

            // The flag is set by NavigateToConnectRemoteAndHubInfoView. It is cleared before
            // publishing, so returning from the connect view resumes the delete exactly once, and
            // the remaining setup is skipped.
            if (SelectedDevice != null && GlobalState.GetValue<bool>("martiniWeb/DeleteNestFlow") == true)
            {
                GlobalState.SetValue<bool>("martiniWeb/DeleteNestFlow", false);
                Messenger.Publish<DeviceDeleteRequest>(new DeviceDeleteRequest());
                return;
            }

            if (SelectedDevice != null)
            {
                this.CreateCustomName = string.Format(Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.CreateCustomNameText, SelectedDevice.ProductName);
            }

            // The setter notifies several dependent flags, but the getter still requires the
            // HCAccess capability, so true here alone does not make the property true.
            this.IsHomeControlDevice = GlobalState.IsHomeAutomationDevice(SelectedDevice);

            // When HCAccess is supported and the device is a home-automation device, the settings
            // action is hidden and the panel always treats the device as Bluetooth-capable.
            // Otherwise the settings action is shown, and Bluetooth is assumed exactly when
            // HasInfraredSupport is false.
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HCAccess) && GlobalState.IsHomeAutomationDevice(SelectedDevice))
            {
                ShowChangeDeviceSettings = false;
                IsDeviceBluetoothSupported = true;
            }
            else
            {
                ShowChangeDeviceSettings = true;
                IsDeviceBluetoothSupported = !GlobalState.HasInfraredSupport(SelectedDevice);
            }

            // This must follow the block above, because it reads the flag that block has just
            // computed.
            if (IsDeviceBluetoothSupported)
            {
                ManageSettingsActionText = Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.BluetoothHidText;
                ManageSettingsDescription = Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.BluetoothHidDescription;
            }
            else
            {
                ManageSettingsActionText = Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.ManageSettingsActionText;
                ManageSettingsDescription = Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.ManageSettingsDescription;
            }

            // A name carrying counts is built only when the product supports home automation and
            // has HueMultiBulbEditBlock; every other path uses the plain name from Device.GetName.
            if (GlobalState.ProductSupportsHomeAutomation && GlobalState.Product.HasCapability(SupportedCapability.HueMultiBulbEditBlock))
            {
                if (GlobalState.IsHueDevice(SelectedDevice) || GlobalState.IsHunterDouglasDevice(SelectedDevice))
                {
                    int sceneCount = GlobalState.GetScenes(SelectedDevice.Udn).Count;
                    int lightCount = GlobalState.HomeAutomationChildDevices(SelectedDevice).Count;
                    // Example: with 3 scenes and 5 child devices, the name is formatted from
                    // HCDevicesAndScenesText with (name, 5, 3). With 3 scenes and no child
                    // devices, HCScenesText is used with (name, 3).
                    if (GlobalState.GetScenes(SelectedDevice.Udn).Count > 0)
                    {
                        if (lightCount > 0)
                        {
                            DeviceName = string.Format(Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.HCDevicesAndScenesText, Device.GetName(SelectedDevice), lightCount, sceneCount);
                        }
                        else
                        {
                            DeviceName = string.Format(Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.HCScenesText, Device.GetName(SelectedDevice), sceneCount);
                        }
                    }
                    else if (GlobalState.IsHueDevice(SelectedDevice))
                    {
                        DeviceName = string.Format(Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.HCDevicesText, Device.GetName(SelectedDevice), lightCount);
                    }
                    else if (GlobalState.IsHunterDouglasDevice(SelectedDevice))
                    {
                        DeviceName = string.Format(Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.HCScenesText, Device.GetName(SelectedDevice), sceneCount);
                    }
                    else
                    {
                        DeviceName = Device.GetName(SelectedDevice);
                    }
                }
                else
                {
                    DeviceName = Device.GetName(SelectedDevice);
                }
            }
            else
            {
                DeviceName = Device.GetName(SelectedDevice);
            }

            // For multi-zone devices, the converter's model name overrides any name built above,
            // whether or not the product supports multi-zone.
            if (GlobalState.IsMultiZoneDevice(SelectedDevice))
            {
                // we do not support change settings for mezz. 
                if (GlobalState.IsProductSupportsMultiZone)
                {
                    ShowChangeDeviceSettings = false;
                }

                this.TweakDeviceNameForMultiZoneDevices(SelectedDevice);
            }

            // This runs after the multi-zone step, so for grouped speakers it hides the settings
            // action even if earlier steps showed it. For a child speaker that is not the group
            // parent, the name becomes a fixed brand string.
            if (ShowGroupedSpeakers)
            {
                ShowChangeDeviceSettings = false;
                if (GlobalState.IsControllableSonos(SelectedDevice) && !GlobalState.IsSonosParentDevice(SelectedDevice))
                {
                    DeviceName = "Sonos";
                }
                else if (GlobalState.IsHEOSDevice(SelectedDevice) && !GlobalState.IsHEOSParentDevice(SelectedDevice))
                {
                    DeviceName = "HEOS";
                }
            }

            // Raised last because GotoMSSetupText is built from DeviceName, which is only final at
            // this point.
            RaisePropertyChanged("GotoMSSetupText");
        }

        /// <summary>
        /// Defaults to true; the getter combines this field with the HCAccess capability check.
        /// </summary>
        private bool m_IsHomeControlDevice = true;
        public bool IsHomeControlDevice
        {
            get
            {
                return m_IsHomeControlDevice && GlobalState.IsHCCapabilitySupported(SupportedCapability.HCAccess);
            }

            set
            {
                m_IsHomeControlDevice = value;
                RaisePropertyChanged("IsHomeControlDevice");
                RaisePropertyChanged("IsDeviceBluetoothSupported");
                RaisePropertyChanged("ShowChangeDeviceSettings");
                RaisePropertyChanged("SuppressRemoveAndRename");
                RaisePropertyChanged("IsSupportedHCDevice");
                RaisePropertyChanged("IsDeviceDetailsVisible");
                RaisePropertyChanged("IsEditVisible");
                RaisePropertyChanged("IsGotoMSTextVisible");
                RaisePropertyChanged("IsNonSupportedHomeAutomationDevice");
            }
        }

        public bool IsGotoMSTextVisible
        {
            get
            {
                // Also requires the "/martiniWeb/blockNestAdd" state flag to be true and the
                // device not to match IsHCOpenAuthDevice.
                return IsHomeControlDevice && SelectedDevice != null && !GlobalState.IsHCOpenAuthDevice(SelectedDevice) && GlobalState.GetValue<bool>("/martiniWeb/blockNestAdd");
            }
        }

        public bool IsSupportedHCDevice
        {
            get
            {
                // True only for a selected home-control device that is not flagged as unsupported
                // and that matches either the open-auth check or the pairing check. Both
                // SuppressRemove and IsSupportedHCDeviceWithRelogin build on this result.
                return SelectedDevice != null && IsHomeControlDevice && !this.IsNonSupportedHomeAutomationDevice && GlobalState.IsHCCapabilitySupported(SupportedCapability.HCAccess) && (GlobalState.IsHCOpenAuthDevice(SelectedDevice) || GlobalState.IsHCPairingDevice(SelectedDevice));
            }
        }

        public bool IsSupportedHCDeviceWithRefresh
        {
            get
            {
                // These are the same base conditions as IsSupportedHCDevice. The device list below
                // differs: open-auth devices qualify, IsHueDevice devices qualify only with the
                // HueMultiBulbEditBlock capability, and IsHunterDouglasDevice devices qualify.
                // Multi-zone devices are always excluded.
                if (SelectedDevice != null && IsHomeControlDevice && !this.IsNonSupportedHomeAutomationDevice && GlobalState.IsHCCapabilitySupported(SupportedCapability.HCAccess))
                {
                    if (GlobalState.IsHCOpenAuthDevice(SelectedDevice) || (GlobalState.IsHueDevice(SelectedDevice) && GlobalState.Product.HasCapability(SupportedCapability.HueMultiBulbEditBlock)) || GlobalState.IsHunterDouglasDevice(SelectedDevice))
                    {
                        return !GlobalState.IsMultiZoneDevice(SelectedDevice);
                    }
                }

                return false;
            }
        }

        public bool IsSupportedHCDeviceWithRelogin
        {
            get
            {
                // Checking IsSupportedHCDevice first guarantees SelectedDevice is non-null before
                // its Icon is read.
                if (IsSupportedHCDevice)
                {
                    if ((SelectedDevice.Icon == Icon.Qivicon) || GlobalState.IsQiviconDevice(SelectedDevice))
                    {
                        return !GlobalState.IsMultiZoneDevice(SelectedDevice);
                    }
                }

                return false;
            }
        }

        public string RefreshLinkText
        {
            get
            {
                // The short refresh title is used for relogin-capable devices and for the device
                // families named here; every other device gets the longer link text.
                if (IsSupportedHCDeviceWithRelogin || GlobalState.IsHunterDouglasDevice(SelectedDevice) || GlobalState.IsHueDevice(SelectedDevice) || GlobalState.IsNestDevice(SelectedDevice))
                {
                    return Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.RefreshOnlyTitle;
                }

                return Resources_Tasks_Dashboard_Main_MolsonDevicesUserControl.RefreshLinkText;
            }
        }

        public bool IsDeviceDetailsVisible
        {
            get
            {
                if (SelectedDevice != null && IsHomeControlDevice && GlobalState.IsHCCapabilitySupported(SupportedCapability.HCAccess))
                {
                    if (GlobalState.IsHCOpenAuthDevice(SelectedDevice) || GlobalState.IsHCPairingDevice(SelectedDevice))
                    {
                        // Devices matching IsHunterDouglasDevice never show details, even when
                        // they pass the pairing or open-auth checks.
                        if (!this.IsNonSupportedHomeAutomationDevice && !GlobalState.IsHunterDouglasDevice(SelectedDevice))
                        {
                            return !GlobalState.IsMultiZoneDevice(SelectedDevice);
                        }
                    }
                }

                return false;
            }
        }

        public bool IsEditVisible
        {
            get
            {
                // The selected device matches by Udn against the list of Zigbee/Z-Wave
                // home-automation devices. Null lists and null Udn values on either side yield
                // false instead of a false match on two nulls.
                return GlobalState.ZigbeeZWaveHomeAutomationDevices != null && SelectedDevice != null && SelectedDevice.Udn != null && GlobalState.ZigbeeZWaveHomeAutomationDevices.Any(dev => (dev.Udn != null) && dev.Udn == SelectedDevice.Udn);
            }
        }

        public bool IsNonSupportedHomeAutomationDevice
        {
            get
            {
                return GlobalState.IsNonSupportedHomeAutomationDevice(SelectedDevice);
            }
        }

        public bool IsDeleteAndEditVisible
        {
            get
            {
                // On a product where IsHarmonyTouchPlus is true this is always true; otherwise it
                // is the inverse of IsEditVisible.
                return GlobalState.IsHarmonyTouchPlus() || !this.IsEditVisible;
            }
        }

        public bool SuppressRemove
        {
            get
            {
                return IsSupportedHCDevice || IsNonSupportedHomeAutomationDevice;
            }
        }

        public bool SuppressRename
        {
            get
            {
                // Grouped speakers can never be renamed. Apart from them, renaming is blocked for
                // every home-automation device.
                if (ShowGroupedSpeakers)
                {
                    return true;
                }

                return SelectedDevice != null && GlobalState.IsHomeAutomationDevice(SelectedDevice);
            }
        }

        public bool ShowPairHopperLink
        {
            get
            {
                return (!GlobalState.IsMultiZoneDevice(SelectedDevice)
                        && GlobalState.ProductSupportsDishHopper &&
                        (GlobalState.IsDishHopper(SelectedDevice) || GlobalState.IsDishJoey(SelectedDevice)));
            }
        }

        public bool ShowPairHueLink
        {
            get
            {
                // Any exception thrown by the GlobalState checks is caught here and yields false,
                // so it does not reach the binding.
                try
                {
                    if (GlobalState.IsMultiZoneDevice(SelectedDevice))
                    {
                        return false;
                    }

                    if (SelectedDevice != null)
                    {
                        return GlobalState.IsHCPairingDevice(SelectedDevice);
                    }
                }
                catch (Exception)
                {
                }

                return false;
            }
        }

        public bool ShowZonesInDevice
        {
            get
            {
                // ShowZonesInDevice, ShowChangeZoneSettings and ShowDeleteZones use the same
                // condition, and ShowEditDeletePanel negates it. If this condition changes, all
                // four must change together, or the zone panel and the edit/delete panel could
                // both show or both hide.
                return GlobalState.IsMultiZoneDevice(SelectedDevice) && GlobalState.Product.HasCapability(SupportedCapability.ZoneConfiguration);
            }
        }

        public string ZonesInDeviceActionText
        {
            get
            {
                return Resources_Tasks_Dashboard_Main_HarmonyTouchDevicesUserControl.ZonesInDeviceActionText;
            }
        }

        public string ZonesInDeviceDescription
        {
            get
            {
                return Resources_Tasks_Dashboard_Main_HarmonyTouchDevicesUserControl.ZonesInDeviceDescription;
            }
        }

        public bool ShowChangeZoneSettings
        {
            get
            {
                return GlobalState.IsMultiZoneDevice(SelectedDevice) && GlobalState.Product.HasCapability(SupportedCapability.ZoneConfiguration);
            }
        }

        public string ChangeZoneSettingsActionText
        {
            get
            {
                return Resources_Tasks_Dashboard_Main_HarmonyTouchDevicesUserControl.ChangeZoneSettingsActionText;
            }
        }

        public string ChangeZoneSettingsDescription
        {
            get
            {
                return Resources_Tasks_Dashboard_Main_HarmonyTouchDevicesUserControl.ChangeZoneSettingsDescription;
            }
        }

        public bool ShowDeleteZones
        {
            get
            {
                return GlobalState.IsMultiZoneDevice(SelectedDevice) && GlobalState.Product.HasCapability(SupportedCapability.ZoneConfiguration);
            }
        }

        public string DeleteZonesActionText
        {
            get
            {
                return Resources_Tasks_Dashboard_Main_HarmonyTouchDevicesUserControl.DeleteZonesActionText;
            }
        }

        public string DeleteZonesDescription
        {
            get
            {
                return Resources_Tasks_Dashboard_Main_HarmonyTouchDevicesUserControl.DeleteZonesDescription;
            }
        }

        public bool ShowEditDeletePanel
        {
            get
            {
                // Shown only when the zone panel is hidden and the device is not a grouped
                // speaker.
                return !(GlobalState.IsMultiZoneDevice(SelectedDevice) && GlobalState.Product.HasCapability(SupportedCapability.ZoneConfiguration)) && !ShowGroupedSpeakers;
            }
        }

        public bool ShowGroupedSpeakers
        {
            get
            {
                // Each family counts only when the product also supports its grouping feature; a
                // device from either family that passes turns this on.
                bool sonosSupported = GlobalState.IsControllableSonos(SelectedDevice) && GlobalState.ProductSupportsSonosGrouping;
                bool heosSupported = GlobalState.IsHEOSDevice(SelectedDevice) && GlobalState.ProductSupportsHEOS;
                return sonosSupported || heosSupported;
            }            
        }

        public void CustomizeRemoteLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish<MolsonSettingsNavigationRequest>(new MolsonSettingsNavigationRequest());
        }

        public void DeleteDeviceLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish<DeviceDeleteRequest>(new DeviceDeleteRequest());
        }

        public void ViewDevicesClick()
        {
            // The request carries the device's child devices, with the device Name as NestName.
            // The refresh and relogin paths pass the Manufacturer instead.
            Messenger.Publish<TouchUserControlRequest>(new TouchUserControlRequest(GlobalState.HomeAutomationChildDevices(SelectedDevice))
            {
                NestName = SelectedDevice != null ? SelectedDevice.Name : string.Empty,
                Request = TouchUserControlRequest.RequestType.ViewThermostats
            });
        }

        public void RefreshAutomationDeviceClick()
        {
            // The relogin flag is reset first and then set for relogin-capable devices, so a value
            // left over from an earlier click is never reused. It must be written before
            // navigating, because the target reads it from shared state.
            GlobalState.SetValue<bool>("/temp/hcRelogin", false);
            if (IsSupportedHCDeviceWithRelogin || GlobalState.IsHueDevice(SelectedDevice) || GlobalState.IsNestDevice(SelectedDevice))
            {
                GlobalState.SetValue<bool>("/temp/hcRelogin", true);
            }

            // An IsHueDevice device goes to the scenes view. An IsHunterDouglasDevice device goes
            // to the pairing view with relogin forced on. All other devices are handled through a
            // refresh request carrying their child devices.
            if (GlobalState.IsHueDevice(SelectedDevice))
            {
                GlobalState.SetValue<Device>("/temp/addDevice", SelectedDevice);
                Navigate("scenes");
            }
            else if (GlobalState.IsHunterDouglasDevice(SelectedDevice))
            {
                GlobalState.SetValue<Device>("/temp/addDevice", SelectedDevice);
                GlobalState.SetValue<bool>("/temp/hcRelogin", true);
                Navigate("addHue");
            }
            else
            {
                Messenger.Publish<TouchUserControlRequest>(new TouchUserControlRequest(GlobalState.HomeAutomationChildDevices(SelectedDevice))
                {
                    NestName = SelectedDevice != null ? SelectedDevice.Manufacturer : string.Empty,
                    Request = TouchUserControlRequest.RequestType.RefreshThermostats
                });
            }
        }

        public void ReloginAutomationDeviceClick()
        {
            // The flag is cleared and not set again here, so a view opened from this handler reads
            // false.
            GlobalState.SetValue<bool>("/temp/hcRelogin", false);
            if (GlobalState.IsHueDevice(SelectedDevice))
            {
                GlobalState.SetValue<Device>("/temp/addDevice", SelectedDevice);
                Navigate("scenes");
            }
            else
            {
                Messenger.Publish<TouchUserControlRequest>(new TouchUserControlRequest(GlobalState.HomeAutomationChildDevices(SelectedDevice))
                {
                    NestName = SelectedDevice != null ? SelectedDevice.Manufacturer : string.Empty,
                    Request = TouchUserControlRequest.RequestType.RefreshThermostats
                });
            }
        }

        public void HandleSupportArticle()
        {
            HtmlPage.Window.Navigate(new Uri(_scenesSupportLink), "_blank");
        }

        public void PairHueDeviceClick()
        {
            // For devices matched by IsLutronDevice, IsLifxDevice or IsWeMoDevice, a newly created
            // gateway device with a fixed icon, brand and category is stored for the pairing view.
            // All other devices pass the selected device itself.
            if (GlobalState.IsLutronDevice(this.SelectedDevice))
            {
                GlobalState.SetValue<Device>("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(
                    new AutomationGateway(), Icon.LutronGateway, "Lutron", "Bridge/Main Repeater", string.Empty, null));
            }
            else if (GlobalState.IsLifxDevice(this.SelectedDevice))
            {
                GlobalState.SetValue<Device>("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(
                    new AutomationGateway(), Icon.LifxSmartBulb, "Lifx", "Smart Bulbs", string.Empty, null));                
            }
            else if (GlobalState.IsWeMoDevice(this.SelectedDevice))
            {
                GlobalState.SetValue<Device>("/temp/addDevice", GlobalState.CreateDeviceForNewSupportedGateway(
                    new AutomationGateway(), Icon.WeMoSmartSwitch, "Belkin", "Smart Plugs", string.Empty, null));
            }
            else
            {
                GlobalState.SetValue<Device>("/temp/addDevice", this.SelectedDevice);
            }

            Navigate("addHue");
        }

        public void PairHopperDeviceClick()
        {
            // SelectedDevice is read without a null check, so this handler expects a device to be
            // selected.
            GlobalState.SetValue<Device>("/temp/addDevice", SelectedDevice);

            var match = new PublicDeviceSearchMatch
            {
                Manufacturer = SelectedDevice.Manufacturer,
                DeviceModel = SelectedDevice.ModelNumber,
                Id = new PublicGlobalDeviceId { Value = SelectedDevice.DefaultPublicId },
                DeviceType = SelectedDevice.DeviceType
            };

            // The search match is stored under its own key, so the pairing views can read the
            // manufacturer, model, public id and type alongside the device.
            GlobalState.SetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch", match);

            // Without an auto-detected device, the user is sent to the network scan; otherwise
            // pairing starts directly.
            if (SelectedDevice.AutoDetectedDevice == null)
            {
                Navigate("ipDeviceScanView");
            }
            else
            {
                Navigate("pairIPDeviceView");
            }
        }

        public void DeleteAutomationDeviceClick()
        {
            ClientSideLogger.Log(TargetOperation.DeleteAutomationDevice, UserEventType.Trace, TargetType.None, SubType.Exception,
                new NameValuePair { Name = "comment", Value = "HarmonyTouchDevicesUserControlModel: DeleteAutomationDeviceClick()" });

            // With no communicator or no active unit, the user is routed away instead of deleting.
            // A RemoteAssist product goes to the hub reset view with the flag set; any other
            // product goes to the connect view, with the busy indicator shown first and hidden
            // there.
            if (this.RemoteCommunicator == null || this.RemoteCommunicator.ActiveUnit == null)
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.RemoteAssist))
                {
                    GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", true);

                    Navigate("hubResetView");
                }
                else
                {
                    UIStateHelper.ShowBusy();
                    this.NavigateToConnectRemoteAndHubInfoView();
                }

                return;
            }

            // Without RemoteAssist, the hub info must be fetched successfully before the delete
            // request is published. With RemoteAssist, the request is published straight away.
            if (!GlobalState.Product.HasCapability(SupportedCapability.RemoteAssist))
            {
                UIStateHelper.ShowBusy();
                GetHubSysInfo();
            }
            else
            {
                Messenger.Publish<DeviceDeleteRequest>(new DeviceDeleteRequest());
            }
        }

        private void NavigateToConnectRemoteAndHubInfoView()
        {
            // The work is queued through SmartDispatcher, because this method is reached both from
            // click handling and from the hub-info completion callback.
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.DeleteAutomationDevice, UserEventType.Trace, TargetType.None, SubType.Exception,
                    new NameValuePair { Name = "comment", Value = "HarmonyTouchDevicesUserControlModel: NavigateToConnectRemoteAndHubInfoView()" });

                RemoteCommunicator.CancelCurrentOperation();
                // StateListChanged picks this flag up on the next state change with a device
                // selected and republishes the delete request.
                GlobalState.SetValue<bool>("martiniWeb/DeleteNestFlow", true);
                // Balances the ShowBusy call made before every path that reaches this method.
                UIStateHelper.HideBusy();

                Navigate("connectRemoteAndHubInfoView");
            });
        }

        private void GetHubSysInfo()
        {
            if (this.RemoteCommunicator.ActiveUnit == null)
            {
                this.NavigateToConnectRemoteAndHubInfoView();
            }
            else if (this.RemoteCommunicator.ActiveUnit != null && (this.RemoteCommunicator.Operating == false && this.IsViewOpen))
            {
                try
                {
                    ClientSideLogger.Log(TargetOperation.HubUpdate, UserEventType.Trace, TargetType.Hub, SubType.UserDriven,
                           new NameValuePair { Name = "comment", Value = "HarmonyTouchDevicesUserControlModel: GetHubSysInfo" });
                    // Subscribing before the call means a completion that arrives quickly is not
                    // missed; the handler removes itself when it runs.
                    this.HBusCommunicator.OnGetHubSysInfoCompleted += this.hBusCommunicator_OnGetHubSysInfoCompleted;
                    this.HBusCommunicator.GetHubSysInfo();
                }
                catch (Exception ex)
                {
                    ClientSideLogger.Log(TargetOperation.HubUpdate, UserEventType.Trace, TargetType.Hub, SubType.Exception,
                            new NameValuePair { Name = "Comment", Value = "HarmonyTouchDevicesUserControlModel:GetHubSysInfo threw an exception" },
                            new NameValuePair { Name = "Exception", Value = ex.Message },
                            new NameValuePair { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty },
                            new NameValuePair { Name = "StackTrace", Value = ex.StackTrace });
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HubUpdate, UserEventType.Trace, TargetType.Hub, SubType.UserDriven,
                    new NameValuePair { Name = "comment", Value = "HarmonyTouchDevicesUserControlModel: GetHubSysInfo deferred execution" });

                // Only this deferred path hides the busy indicator when the request throws.
                DeferredExecutionManager.Execute(() => 
                {
                    try
                    {
                        ClientSideLogger.Log(TargetOperation.HubUpdate, UserEventType.Trace, TargetType.Hub, SubType.UserDriven,
                            new NameValuePair { Name = "comment", Value = "HarmonyTouchDevicesUserControlModel: GetHubSysInfo" });
                        HBusCommunicator.OnGetHubSysInfoCompleted += this.hBusCommunicator_OnGetHubSysInfoCompleted;
                        HBusCommunicator.GetHubSysInfo();
                    }
                    catch (Exception ex)
                    {
                        ClientSideLogger.Log(TargetOperation.HubUpdate, UserEventType.Trace, TargetType.Hub, SubType.Exception,
                            new NameValuePair { Name = "Comment", Value = "HarmonyTouchDevicesUserControlModel:GetHubSysInfo threw an exception" },
                            new NameValuePair { Name = "Exception", Value = ex.Message },
                            new NameValuePair { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty },
                            new NameValuePair { Name = "StackTrace", Value = ex.StackTrace });

                        UIStateHelper.HideBusy();
                    }
                },
                () => 
                {
                   return CanExecuteDeferredAction();
                }, 2);
            }
        }

        private void hBusCommunicator_OnGetHubSysInfoCompleted(object sender, JsonPostResponseEventArgs<JsonRemoteUnit> args)
        {
            // Unsubscribing first makes each subscription fire once, so repeated delete attempts
            // do not stack handlers on the shared HBusCommunicator.
            this.HBusCommunicator.OnGetHubSysInfoCompleted -= this.hBusCommunicator_OnGetHubSysInfoCompleted;

            // Only ErrorCode 200 counts as success and leads to the delete request. Any other code
            // sends the user to the connect view, which sets the flag that resumes the delete
            // later.
            if (args.ErrorCode == 200)
            {
                ClientSideLogger.Log(TargetOperation.HubUpdate, UserEventType.Trace, TargetType.Hub, SubType.UserDriven,
                    new NameValuePair { Name = "comment", Value = "HarmonyTouchDevicesUserControlModel: OnGetHubSysInfoCompleted" });
                UIStateHelper.HideBusy();

                Messenger.Publish<DeviceDeleteRequest>(new DeviceDeleteRequest());
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HubUpdate, UserEventType.Trace, TargetType.Hub, SubType.UserDriven,
                    new NameValuePair { Name = "comment", Value = "HarmonyTouchDevicesUserControlModel: Couldn't retrieve HubSysInfo" });
                this.NavigateToConnectRemoteAndHubInfoView();
            }
        }

        private bool CanExecuteDeferredAction()
        {
            // A deferred hub request runs only once the communicator is idle and has no live
            // subscribers.
            return this.RemoteCommunicator.Operating == false && this.RemoteCommunicator.HasLiveSubscribers() == false;
        }

        private string manageSettingsActionText;
        private string manageSettingsDescription;
        private string m_GotoMSSetupText;
        /// <summary>
        /// StateListChanged reads this field directly, bypassing the property, for its early null
        /// check.
        /// </summary>
        private Device m_SelectedDevice;
        private bool m_IsDeviceBluetoothSupported;
        private bool m_ShowChangeDeviceSettings;
        private string m_CreateCustomName;
    }
}
