using Calbelia.Harmony.Web.Data.Web;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.Providers
{
    /// <summary>
    /// Defines the device type and the relative priority levels for each activity role
    /// </summary>
    internal class DeviceTypeRole
    {
        /// <summary>
        /// Constructor to define relative priorities for a device's activity roles
        /// </summary>
        /// <param name="deviceType">device type</param>
        public DeviceTypeRole(DeviceType deviceType, int displayPicture, int changeChannel, int playMovie, int playMedia, int playGame, int controlVolume)
        {
            // Each role is added exactly once. Dictionary.Add throws on a duplicate key, so every
            // instance holds all six roles.
            DeviceType = deviceType;
            m_Role.Add(ActivityRole.DisplayPicture, displayPicture);
            m_Role.Add(ActivityRole.ChangeChannel, changeChannel);
            m_Role.Add(ActivityRole.PlayMovie, playMovie);
            m_Role.Add(ActivityRole.PlayMedia, playMedia);
            m_Role.Add(ActivityRole.PlayGame, playGame);
            m_Role.Add(ActivityRole.ControlVolume, controlVolume);
        }

        /// <summary>
        /// Device type
        /// </summary>
        public DeviceType DeviceType { get; private set; }

        /// <summary>
        /// Activity role -> relative priority level
        /// </summary>
        private Dictionary<ActivityRole, int> m_Role = new Dictionary<ActivityRole, int>();
        public int this[ActivityRole role]
        {
            get
            {
                // A role whose numeric value is above the number of stored roles gets the lowest
                // display priority instead of a dictionary lookup.
                if ((int)role > m_Role.Count)
                {
                    return DeviceTypeToRolesUtility.LowestDisplayPriority;
                }

                return m_Role[role];
            }
        }
    }
}
