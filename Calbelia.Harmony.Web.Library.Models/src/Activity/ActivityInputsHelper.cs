/*
 * Ranks activity roles by type for sorting, picks out devices that can switch inputs, and writes a
 * chosen input onto one device's roles within an activity. The comparer maps each role to a fixed
 * rank and subtracts the ranks. The helper methods are static and keep no state between calls.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    public class ActivityRoleComparer : IComparer<AbstractActivityRole>
    {
        public int Compare(AbstractActivityRole x, AbstractActivityRole y)
        {
            // Ranks are small, so subtraction gives the sign directly: a channel-changing role (1)
            // against a volume role (7) yields -6, so channel changing sorts first.
            return GetValue(x) - GetValue(y);
        }

        // Roles should sort in the following order: Channel chanding, Play Movie,
        // Play Game, Play Media, Run Google, Display, Volume, Pass Through
        private static int GetValue(AbstractActivityRole x)
        {
            // The first matching type decides the rank; any other role type gets 1000 and sorts
            // after all eight listed types.
            if (x is ChannelChangingActivityRole)
                return 1;
            else if (x is PlayMovieActivityRole)
                return 2;
            else if (x is PlayGameActivityRole)
                return 3;
            else if (x is PlayMediaActivityRole)
                return 4;
            else if (x is RunCalbeliaGoogleTVActivityRole)
                return 5;
            else if (x is DisplayActivityRole)
                return 6;
            else if (x is VolumeActivityRole)
                return 7;
            else if (x is PassThroughActivityRole)
                return 8;
            else
                return 1000;
        }
    }

    public static class ActivityInputsHelper
    {
        public static ObservableCollection<Data.Web.Device> GetDevicesWithInputs(ObservableCollection<Data.Web.Device> devices)
        {
            var devicesWithInputs = new ObservableCollection<Data.Web.Device>();
            // Null or empty input returns a new empty collection, never null.
            if (devices == null || devices.Count == 0)
            {
                return devicesWithInputs;
            }

            // Keeps a device once for each InputSelector capability it has; devices without one
            // are dropped.
            var inputDevices = (from device in devices.ToList()
                                from capability in device.DeviceCapabilitiesWithPriority
                                where capability.DeviceCapability == DeviceCapabilityType.InputSelector
                                select device).ToList();

            if (inputDevices != null && inputDevices.Count > 0)
            {
                inputDevices.ForEach(d => devicesWithInputs.Add(d));
            }

            // The filtered devices are reordered by device-type display order and copied into the
            // collection that is returned.
            var orderededDevices = DeviceTypeDisplayOrder.Order(devicesWithInputs);
            ObservableCollection<Data.Web.Device> result = new ObservableCollection<Data.Web.Device>();
            orderededDevices.ToList().ForEach(d => result.Add(d));

            return result;
        }

        public static void SetDeviceInput(Data.Web.Activity activity, Data.Web.Device device, InputWithOptionalChannel input)
        {
            if (device == null || input == null || activity == null || activity.Roles == null)
            {
                return;
            }

            // Any exception in the loop is caught and discarded, so roles updated before the
            // failure keep their new input.
            try
            {
                foreach (AbstractActivityRole role in activity.Roles)
                {
                    // Roles are matched to the device by comparing both ids as long values.
                    if (role.DeviceId != null && (long)role.DeviceId.Value == (long)device.Id.Value)
                    {
                        // With more than one participating device, a video-config role gets the
                        // pseudo input from global state and a current-TV role gets a fixed named
                        // input; otherwise the given input's internal name is used.
                        if (role.GetRoleType() == ActivityRole.VideoConfig && activity.ParticipatingDeviceIds != null && activity.ParticipatingDeviceIds.Count > 1)
                        {
                            role.SelectedInput = GlobalState.CurrentSmartTVActivityPesudoInputName;
                        }
                        else if (role.GetRoleType() == ActivityRole.CurrentGoogleTv && activity.ParticipatingDeviceIds != null && activity.ParticipatingDeviceIds.Count > 1)
                        {
                            role.SelectedInput = new ActivityInputState { Name = "Netflix" };
                        }
                        else
                        {
                            role.SelectedInput = new ActivityInputState { Name = input.InternalInputName };
                        }

                        // For tuner inputs, the channel is written onto whichever input was just
                        // assigned.
                        if (input.IsTunerInput && role.SelectedInput != null)
                        {
                            role.SelectedInput.ChannelNumber = input.Channel;
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
