using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    ///     Dashboard ViewModel: the setup help's helpers that the other pieces call.
    /// </summary>
    public partial class DashBoardViewModel : ViewModel
    {
        /// <summary>
        /// The device chosen in the setup help is the one that the Next button acts on.
        /// </summary>
        private void OnSelectedContinuedSetUpHelpDeviceChanged(Device device)
        {
            SelectedDevice = device;
            RaisePropertyChanged("DeviceInformationText");
        }

        /// <summary>
        /// Shows the activity tab of the dashboard.
        /// </summary>
        private void NavigateToActivityTab()
        {
            Messenger.Publish(new DashBoardTabNavigationRequest(DashboardTabName.Activity));
        }

        /// <summary>
        /// Resets the fix-flow flags that a device fix sets, so the next fix starts clean.
        /// </summary>
        private void ClearDeviceSetupHelpStateVariables()
        {
            GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage", false);
            GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber", false);
            GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectModelNoAndNoRemote", false);
            GlobalState.SetValue<bool>("/martiniWeb/changeIRLangFlow", false);
            GlobalState.SetValue<ReplaceDevicesInfo>("/martiniWeb/replaceDeviceInfo", null);
        }

        /// <summary>
        /// Drops the devices that are no longer on the account from the help's list and from the
        /// devices recorded in this session.
        /// </summary>
        private void RemoveInValidDevices()
        {
            if (GlobalState.Account == null || GlobalState.Account.Devices == null)
            {
                return;
            }

            List<long> accountDeviceIds = GlobalState.Account.Devices.Select(d => d.DeviceId).ToList();
            GlobalState.DevicesFixedInActiveSession.RemoveAll(id => !accountDeviceIds.Contains(id));
            if (ContinuedSetUpHelpDevices != null)
            {
                ContinuedSetUpHelpDevices = new ObservableCollection<Device>(ContinuedSetUpHelpDevices.Where(d => accountDeviceIds.Contains(d.DeviceId)));
            }
        }

        /// <summary>
        /// Resets the state of multi-code devices whose setup has since been healed (as the remote
        /// gallery does).
        /// </summary>
        private static void PruneStateOfHealedMultiCodeDevices()
        {
            foreach (var dev in GlobalState.Account.Devices)
            {
                if (dev.State != 2 && dev.SetupState == 3 && dev.HealedSetupState == 1)
                {
                    dev.State = 1; dev.SetupState = 1;
                }
            }
        }

        /// <summary>
        /// Fetches the features of the given devices; the failed device is then fixed for its
        /// language in the add device task.
        /// </summary>
        private void GetFeatures(ObservableCollection<long> deviceIdList)
        {
            FeatureManager.GetUserFeaturesAsync(deviceIdList, GetFeaturesCompleted, null);
        }

        private void GetFeaturesCompleted(Dictionary<DeviceId, ObservableCollection<DeviceFeature>> result, ResponseData responseData)
        {
            UIStateHelper.HideBusy();
            if (result != null)
            {
                InputFeature = result.Values.SelectMany(f => f).OfType<InputFeature>().FirstOrDefault();
            }

            GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrectLanguage", true);
            Messenger.Publish(new WFMNavigationRequest("addDevice"));
        }

        /// <summary>
        /// The names of the account's activities (not the default one) that use the device,
        /// joined with commas; empty when there are none.
        /// </summary>
        private string GetSelectedDeviceActivitiesListString(Device device)
        {
            if (device == null || GlobalState.Account == null || GlobalState.Account.Activities == null)
            {
                return string.Empty;
            }

            IEnumerable<string> names = GlobalState.Account.Activities
                .Where(act => !act.IsDefault && act.Roles != null && act.Roles.Any(r => r.DeviceId != null && (long)r.DeviceId.Value == device.DeviceId))
                .OrderBy(a => a.Type).ThenBy(a => a.Name)
                .Select(a => a.Name)
                .Where(name => !string.IsNullOrEmpty(name));
            return string.Join(Tasks_Dashboard_Main_DevicesControl.Comma + " ", names.ToArray());
        }

        /// <summary>
        /// With no hub update, the attached remote's own firmware is checked next (a full-flash
        /// image from its firmware version, skin and Guid); with no remote attached there is none.
        /// </summary>
        private void LoadRemoteFirmwareVersion()
        {
            if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null)
            {
                string requestUri = remoteUpdateManger.GetSUSFirmwareRequestURI(RemoteCommunicator.ActiveUnit.FirmwareVersion,
                    FirmwareImageType.FullFlash, RemoteCommunicator.ActiveUnit.Skin,
                    RemoteCommunicator.ActiveUnit.Guid, false, false, string.Empty, string.Empty);
                remoteUpdateManger.GetLatestFirmwareImageUpdate(requestUri, OnGetRemoteFirmwareVersionCompleted, false, null);
            }
            else
            {
                OnGetRemoteFirmwareVersionCompleted(null, null);
            }
        }
    }
}
