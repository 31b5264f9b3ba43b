/*
 * Reorders a device collection for display. Devices are grouped by type in the sequence of the
 * type table, and devices whose type is not in the table are appended afterwards.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using System.Collections.ObjectModel;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Providers
{
    public static class DeviceTypeDisplayOrder
    {
        /// <summary>
        /// Display sequence of device types. Order walks these entries in the dictionary's
        /// enumeration order and matches each key against the devices; a device whose type is
        /// missing here is not dropped, because Order appends it at the end.
        /// </summary>
        private static IDictionary<DeviceType, long> deviceTypeDisplayOrder = new Dictionary<DeviceType, long>
        {
            {DeviceType.WatchTV, 1},
            {DeviceType.StreamingPlayer, 2},
            {DeviceType.TiVo, 3},
            {DeviceType.TivoHD, 4},
            {DeviceType.TivoSlideBox, 5},
            {DeviceType.DirecTV, 6},
            {DeviceType.Dish, 7},
            {DeviceType.DVR, 8},
            {DeviceType.SATReceiver, 9},
            {DeviceType.Cable, 10},
            {DeviceType.DigitalSetTopBox, 11},
            {DeviceType.HDTV, 12},
            {DeviceType.Projector, 13},
            {DeviceType.BDR, 14},
            {DeviceType.BluRayPlayer, 15},
            {DeviceType.VCR, 16},
            {DeviceType.BluRay, 17},
            {DeviceType.BDRAndHDDVDCombo, 18},
            {DeviceType.HDTVSlideBox, 19},
            {DeviceType.MediaCenter, 20},
            {DeviceType.Music, 21},
            {DeviceType.Tuner, 22},
            {DeviceType.Computer, 23},
            {DeviceType.Trackball, 24},
            {DeviceType.Keyboard, 25},
            {DeviceType.Mouse, 26},
            {DeviceType.GameStation, 27},
            {DeviceType.GamePlayStation, 28},
            {DeviceType.GamePlayStation2, 29},
            {DeviceType.GamePlayStation3, 30},
            {DeviceType.GameXbox, 31},
            {DeviceType.GameXbox360, 32},
            {DeviceType.GameWii, 33},
            {DeviceType.DVD, 34},
            {DeviceType.HDDVD, 35},
            {DeviceType.RemoteControl, 36},
            {DeviceType.Smartphone, 37},
            {DeviceType.Tablet, 38},
            {DeviceType.Light, 39},
            {DeviceType.Light2, 40},
            {DeviceType.DimmableLight, 41},
            {DeviceType.Shades, 42},
            {DeviceType.Thermostat, 43},
            {DeviceType.Speaker, 44},
            {DeviceType.StreamingMusicDevice, 45},
            {DeviceType.Custom, 99}
    };

        /// <summary>
        /// Returns a new list and leaves the input untouched; null input gives null. Example:
        /// [Music, MediaJukeBox, TiVo, HDTV] gives TiVo, HDTV, Music, then MediaJukeBox, which has
        /// no table entry.
        /// </summary>
        public static IList<Device> Order(ObservableCollection<Device> devices)
        {
            if (devices == null) return null;
            var orderedDevices = new List<Device>();
            List<Device> otherDevices = new List<Device>();

            // The outer loop runs over types and the inner loop over devices, so devices of one
            // type keep their input order, and the work grows with types times devices.
            foreach (var device in deviceTypeDisplayOrder)
            {
                foreach (var deviceToCheck in devices)
                {
                    // Null entries are skipped in this pass, and a device that appears twice with
                    // a listed type is added twice.
                    if (deviceToCheck != null && deviceToCheck.DeviceType == device.Key)
                        orderedDevices.Add(deviceToCheck);
                }
            }

            // if there are devices which are not listed in the DeviceTypeDisplayOrder, add it to the end of the list
            if (orderedDevices != null && orderedDevices.Count < devices.Count)
            {
                // Except uses Device's default equality and yields each leftover once, so a null
                // entry or a repeated unlisted device appears a single time at the end.
                otherDevices = devices.Select(d => d).Except(orderedDevices.Select(o => o)).ToList();
                if (otherDevices != null && otherDevices.Count > 0)
                {
                    otherDevices.ForEach(d => orderedDevices.Add(d));
                }
            }
            
            return orderedDevices;
        }
    }
}
