/*
 * Resolves scanned devices by request id and USN, checks a global device's IP, TCP and IR control
 * capabilities, opens the view's confirmation and failure popups with formatted text, and turns
 * public device search matches into suggested Device entries. Popup methods set content text first
 * and then raise an Is…Open flag. The speaker and Sonos popups also clear the busy indicator
 * before raising that flag. FillMatchedDevices replaces the Devices list with entries built by
 * CreateObjectsArrayForSuggestedDevices.
 */
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using PublicDeviceSearchMatch = Calbelia.Harmony.Web.Data.Web.PublicDeviceSearchMatch;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using GlobalDeviceId = Calbelia.Harmony.Web.Data.Web.GlobalDeviceId;
    using Data = Calbelia.Harmony.Web.Data;
    public partial class IpDeviceScanningViewModel : ViewModel
    {
        /// <summary>
        /// Finds the first-pass entry in tempScanDevices whose RequestId equals id. If that entry
        /// has a USN, the result is the scannedDevices entry with the same USN, or null if none has
        /// it. An entry without a USN is returned as found.
        /// </summary>
        private UIScannedDevice GetUIScannedDevice(ObservableCollection<UIScannedDevice> scannedDevices, ObservableCollection<UIScannedDevice> tempScanDevices, String id)
        {
            // An empty or null scannedDevices list yields null without looking at tempScanDevices.
            if (scannedDevices == null || scannedDevices.Count == 0)
            {
                return null;
            }
            UIScannedDevice matchingFirstPass = tempScanDevices.FirstOrDefault(device => device.RequestId.Equals(id));

            if (matchingFirstPass != null && !String.IsNullOrEmpty(matchingFirstPass.Usn))
            {
                matchingFirstPass = scannedDevices.FirstOrDefault(dev => dev.Usn == matchingFirstPass.Usn);
                // Removes the USN-matched object from tempScanDevices, so a later call with the
                // same id cannot resolve to it through that list.
                tempScanDevices.Remove(matchingFirstPass);
            }

            return matchingFirstPass;
        }

        #region Private Methods

        /// <summary>
        /// The capability collection is converted from the DeviceManager type to the Web type,
        /// because the GlobalState checks take the latter.
        /// </summary>
        private static bool HasIpControl(GlobalDevice globalDeviceWithCapabilities)
        {
            return GlobalState.HasIPControlCapability(ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<Data.Web.PrioritizedDeviceCapability>>(globalDeviceWithCapabilities.DeviceCapabilitiesWithPriority));
        }

        private static bool HasTCPControl(GlobalDevice globalDeviceWithCapabilities)
        {
            return GlobalState.HasTCPControlCapability(ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<Data.Web.PrioritizedDeviceCapability>>(globalDeviceWithCapabilities.DeviceCapabilitiesWithPriority));
        }

        private static bool HasIrControl(GlobalDevice globalDeviceWithCapabilities)
        {
            return GlobalState.HasIRControlCapability(ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<Data.Web.PrioritizedDeviceCapability>>(globalDeviceWithCapabilities.DeviceCapabilitiesWithPriority));
        }

        private void FavoriteAdditionFailedPopup()
        {
            // Uses only the first failed entry, taking the text before its first '-' and trimmed,
            // so "Netflix - 12" shows as "Netflix". The list must hold at least one entry, or
            // indexing throws.
            FavoritesAdditionFailedAlertPopupContentText = string.Format(MartiniWeb.Tasks.Device.AddDevice.Resources.IpDeviceScanningView.RokuFavoritesAdditionFailedAlertPopupContentText, AppsAdditionFailedList[0].Split('-')[0].Trim());
            IsFavoritesAdditionFailedAlertPopupOpen = true;
        }

        private void SonosGroupAdditionConfirmationPopup()
        {
            SonosGroupAdditionConfirmationPopupContentText = MartiniWeb.Tasks.Device.AddDevice.Resources.IpDeviceScanningView.AddSonosGroupContentText;
            // Clears the busy indicator before the confirmation popup is shown.
            UIStateHelper.HideBusy();
            IsSonosGroupAdditionConfirmationPopupOpen = true;
        }

        private void SpeakerGroupAdditionConfirmationPopup(string speakerName, Data.Web.DeviceCapabilityType key)
        {
            // Drops any recorded completion for this capability type, so the new confirmation
            // counts as still pending.
            PopupConfirmationCompleted.Remove(key);
            // The speaker name fills both the body text and the header.
            SpeakerGroupAdditionConfirmationPopupContentText = string.Format(MartiniWeb.Tasks.Device.AddDevice.Resources.IpDeviceScanningView.AddSpeakerGroupContentText, speakerName);
            AddSpeakerGroupPopupHeaderText = string.Format(MartiniWeb.Tasks.Device.AddDevice.Resources.IpDeviceScanningView.AddSpeakerGroupHeaderText, speakerName);
            UIStateHelper.HideBusy();
            IsSpeakerGroupAdditionConfirmationPopupOpen = true;
        }
        #endregion

        public void FillMatchedDevices(ObservableCollection<PublicDeviceSearchMatch> matchedDevices)
        {
            // Clears the old list object before replacing the reference, so anything still holding
            // that list sees it empty.
            if (Devices != null)
            {
                Devices.Clear();
            }

            Devices = CreateObjectsArrayForSuggestedDevices(matchedDevices);
        }

        private List<Web.Data.Web.Device> CreateObjectsArrayForSuggestedDevices(ObservableCollection<PublicDeviceSearchMatch> deviceMatches)
        {
            return deviceMatches.Select(dev => new Web.Data.Web.Device()
            {
                DefaultPublicId = dev.Id != null ? Convert.ToInt64(dev.Id.Value) : 0,
                ParentDevice = (GlobalDeviceId)dev.Id,
                Manufacturer = dev.Manufacturer,
                ModelNumber = dev.DeviceModel,
                Name = DeviceNameUtil.GetFriendlyDeviceName(dev),
                DeviceType = dev.DeviceType,
                IsMultiCode = dev.IsMultiCode
            }).ToList();
        }
    }
}
