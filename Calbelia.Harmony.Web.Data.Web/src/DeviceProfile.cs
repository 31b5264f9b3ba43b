/*
 * DeviceProfile maps service keys to a DeviceService. Each DeviceService lists DeviceStation dial
 * positions, with station, number, display text and an added flag.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class DeviceProfile
    {
        public string id { get; set; }
        public string device_profile_uri { get; set; }
        public Dictionary<string,DeviceService> services { get; set; }
    }

    public class DeviceService
    {
        public ICollection<DeviceStation> dialPositions { get; set; }
    }

    public class DeviceStation
    {
        public string station { get; set; }
        public string number { get; set; }
        public string image { get; set; }
        public string name { get; set; }
        public bool added { get; set; }
        public string subtitle { get; set; }
        public string iconurl { get; set; }
        /// <summary>
        /// Json.NET skips this in both directions, so selection state is never sent or read back.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool isSelected { get; set; }
    }
}
