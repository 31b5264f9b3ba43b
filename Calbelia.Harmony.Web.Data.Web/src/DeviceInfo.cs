namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// What an automation account tells of one lock: its name, its house and its address.
    /// </summary>
    public class DeviceInfo
    {
        public string LockName { get; set; }
        public string UserType { get; set; }
        public string MacAddress { get; set; }
        public string HouseID { get; set; }
        public string HouseName { get; set; }
    }
}
