/*
 * Plain view-model record with six settable string fields for one discovered device's display:
 * model number, friendly name, serial, IP, service type and USN.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    public class DisplayList
    {
        public string ModelNumber { get; set; }
        public string FriendlyNameInfo { get; set; }
        public string SLNumberInfo { get; set; }
        public string IPAddressInfo { get; set; }
        public string ServiceTypeInfo { get; set; }
        public string USNInfo { get; set; }

        public DisplayList()
        {
        }
    }
}
