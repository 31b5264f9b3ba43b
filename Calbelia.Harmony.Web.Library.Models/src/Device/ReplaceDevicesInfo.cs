/*
 * Holds two device ids, an existing one and its replacement. Both are fixed at construction,
 * because the setters are private and only the constructor calls them.
 */
using Calbelia.Harmony.Web.Data.Web;


namespace Calbelia.Harmony.Web.Library.Models.Device
{
    public class ReplaceDevicesInfo
    {
        private DeviceId _existingDeviceId;
        private DeviceId _replacementDeviceId;

        public DeviceId ExistingDeviceId 
        { 
            get => _existingDeviceId;
            private set => _existingDeviceId = value;                   
        }

        public DeviceId ReplacementDeviceId 
        { 
            get => _replacementDeviceId;
            private set => _replacementDeviceId = value;
            
        }

        /// <summary>
        /// Neither argument is checked, so either id may be null.
        /// </summary>
        public ReplaceDevicesInfo(DeviceId existingDeviceId, DeviceId replacementDeviceId)
        {
            ExistingDeviceId = existingDeviceId;
            ReplacementDeviceId = replacementDeviceId;
        }
    }
}
