using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Providers
{
    //This class maps any device type to the different roles it could possible be associated with

    //It internally contains a collection of DeviceTypeRole which essentially is a matrix of device types (rows)
    //versus the ActivityRoles

    public class DeviceTypeToRolesUtility
    {
        //The matrix of device types versus roles
        //On an addition of a new device type, a row for the device type has to be added
        // with all the roles mapped accordingly
        private ICollection<DeviceTypeRole> m_DeviceTypeRoles = new List<DeviceTypeRole>
        {
            new DeviceTypeRole(DeviceType.WatchTV, 1, 7, 0, 26, 0, 10),
            new DeviceTypeRole(DeviceType.StreamingPlayer, 2, 8, 14, 12, 0, 11),
            new DeviceTypeRole(DeviceType.TiVo, 3, 6, 7, 17, 3, 6),
            new DeviceTypeRole(DeviceType.TivoHD, 6, 9, 12, 14, 0, 12),
            new DeviceTypeRole(DeviceType.TivoSlideBox, 7, 10, 11, 13, 0, 13),
            new DeviceTypeRole(DeviceType.DirecTV, 8, 11, 13, 15, 0, 14),
            new DeviceTypeRole(DeviceType.Dish, 4, 0, 0, 0, 0, 0),
            new DeviceTypeRole(DeviceType.DVR, 5, 0, 0, 0, 0, 0),
            new DeviceTypeRole(DeviceType.SATReceiver, 0, 1, 0, 22, 0, 16),
            new DeviceTypeRole(DeviceType.Cable, 0, 2, 0, 23, 0, 17),
            new DeviceTypeRole(DeviceType.DigitalSetTopBox, 0, 3, 0, 24, 0, 18),
            new DeviceTypeRole(DeviceType.HDTV, 0, 4, 6, 25, 0, 19),
            new DeviceTypeRole(DeviceType.Projector, 0, 0, 1, 6, 0, 20),
            new DeviceTypeRole(DeviceType.BDR, 0, 12, 4, 32, 0, 0),
            new DeviceTypeRole(DeviceType.BluRayPlayer, 0, 13, 5, 31, 0, 0),
            new DeviceTypeRole(DeviceType.VCR, 0, 5, 8, 29, 0, 0),
            new DeviceTypeRole(DeviceType.BluRay, 0, 14, 3, 5, 0, 4),
            new DeviceTypeRole(DeviceType.BDRAndHDDVDCombo, 0, 0, 2, 4, 0, 3),
            new DeviceTypeRole(DeviceType.HDTVSlideBox, 0, 0, 0, 3, 0, 5),
            new DeviceTypeRole(DeviceType.MediaCenter, 0, 0, 0, 9, 0, 1),
            new DeviceTypeRole(DeviceType.Music, 0, 0, 0, 10, 0, 2),
            new DeviceTypeRole(DeviceType.Tuner, 0, 0, 9, 11, 1, 0),
            new DeviceTypeRole(DeviceType.Computer, 0, 0, 0, 16, 2, 0),
            new DeviceTypeRole(DeviceType.Trackball, 0, 0, 0, 8, 0, 7),
            new DeviceTypeRole(DeviceType.Keyboard, 0, 0, 0, 1, 0, 8),
            new DeviceTypeRole(DeviceType.Mouse, 0, 0, 0, 2, 0, 9),
            new DeviceTypeRole(DeviceType.GameStation, 0, 0, 0, 7, 0, 15),
            new DeviceTypeRole(DeviceType.GamePlayStation, 0, 15, 10, 28, 0, 0),
            new DeviceTypeRole(DeviceType.GamePlayStation2, 0, 0, 0, 19, 0, 0),
            new DeviceTypeRole(DeviceType.GamePlayStation3, 0, 0, 0, 30, 0, 21),
            new DeviceTypeRole(DeviceType.GameXbox, 0, 0, 0, 18, 0, 22),
            new DeviceTypeRole(DeviceType.GameXbox360, 0, 0, 0, 20, 0, 23),
            new DeviceTypeRole(DeviceType.GameWii, 0, 0, 0, 21, 0, 0),
            new DeviceTypeRole(DeviceType.DVD, 0, 0, 0, 27, 0, 0),
            new DeviceTypeRole(DeviceType.HDDVD, 0, 0, 0, 19, 0, 0),

            new DeviceTypeRole(DeviceType.RemoteControl, 0, 0, 0, 0, 0, 0),
            new DeviceTypeRole(DeviceType.Smartphone, 0, 0, 0, 0, 0, 0),
            new DeviceTypeRole(DeviceType.Tablet, 0, 0, 0, 0, 0, 0),
            new DeviceTypeRole(DeviceType.MediaJukeBox, 0, 0, 0, 0, 0, 0),
            new DeviceTypeRole(DeviceType.StreamingMusicDevice, 0, 0, 0, 0, 0, 0),
            new DeviceTypeRole(DeviceType.RoboticVacuumCleaner, 0, 0, 0, 0, 0, 0),
            new DeviceTypeRole(DeviceType.DigitalAudioAccessPoint, 0, 0, 0, 0, 0, 0),

            new DeviceTypeRole(DeviceType.Shades, 0, 0, 0, 0, 0, 0)
        };

        //Static .ctor
        static DeviceTypeToRolesUtility()
        {
            // Matches the 99 given to Custom in the display order table.
            LowestDisplayPriority = 99;
        }

        // Dictionay that contains device types that can have inputs in a Harmony profile
        private static Dictionary<DeviceType, bool> DeviceTypeToInputsMapping = new Dictionary<DeviceType, bool>
        {
            {DeviceType.WatchTV, true},
            {DeviceType.StreamingPlayer, true},
            {DeviceType.TiVo, true},
            {DeviceType.TivoHD, true},
            {DeviceType.TivoSlideBox, true},
            {DeviceType.DirecTV, true},
            {DeviceType.Dish, true},
            {DeviceType.DVR, true},
            {DeviceType.SATReceiver, false},
            {DeviceType.Cable, false},
            {DeviceType.DigitalSetTopBox, false},
            {DeviceType.HDTV, false},
            {DeviceType.Projector, false},
            {DeviceType.BDR, true},
            {DeviceType.BluRayPlayer, true},
            {DeviceType.VCR, true},
            {DeviceType.BluRay, true},
            {DeviceType.BDRAndHDDVDCombo, true},
            {DeviceType.HDTVSlideBox, true},
            {DeviceType.MediaCenter, true},
            {DeviceType.Music, true},
            {DeviceType.Tuner, false},
            {DeviceType.Computer, false},
            {DeviceType.Trackball, false},
            {DeviceType.Keyboard, false},
            {DeviceType.Mouse, false},
            {DeviceType.GameStation, false},
            {DeviceType.GamePlayStation, false},
            {DeviceType.GamePlayStation2, true},
            {DeviceType.GamePlayStation3, false},
            {DeviceType.GameXbox, false},
            {DeviceType.GameXbox360, false},
            {DeviceType.GameWii, false},
            {DeviceType.DVD, false},
            {DeviceType.HDDVD, false},
            {DeviceType.RemoteControl, false},
            {DeviceType.Smartphone, false},
            {DeviceType.Tablet, false},
            {DeviceType.MediaJukeBox, false},
            {DeviceType.StreamingMusicDevice, false},
            {DeviceType.DigitalAudioAccessPoint, false},
            {DeviceType.RoboticVacuumCleaner, false},
            {DeviceType.Shades, false},
    };

        public static readonly int LowestDisplayPriority;

        /// <summary>
        /// Method to check to see whether a device has inputs
        /// </summary>
        public static bool PrivateDeviceHasInputs(DeviceType deviceType)
        {
            // Device types missing from the table, such as Light or Thermostat, count as having no
            // inputs.
            if (!DeviceTypeToInputsMapping.ContainsKey(deviceType))
            {
                return false;
            }

            return DeviceTypeToInputsMapping[deviceType];
        }

        /// <summary>
        /// Method to check to see whether a device has a particular role
        /// </summary>
        public bool DeviceTypeHasRole(DeviceType deviceType, ActivityRole role)
        {
            //Get the role list for the device type
            var deviceTypeRoleList = (from m in m_DeviceTypeRoles
                                      where m.DeviceType == deviceType
                                      select m).ToList();

            //Get the exact role instance
            var deviceTypeRole = deviceTypeRoleList.FirstOrDefault();

            //If the device type is invalid, return false 
            if (deviceTypeRole == null)
            {
                // A device type without a row in the matrix has no roles at all.
                return false;
            }

            //Do a check specifically for the role
            return (deviceTypeRole[role] > 0);
        }
    }
}
