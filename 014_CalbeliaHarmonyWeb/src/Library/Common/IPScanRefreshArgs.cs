using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// The outcome of a refresh of the network (IP) devices that the IP scan hands to whoever
    /// started it: the Sonos flow mode, whether the refresh succeeded, the devices it added to
    /// the account and the account devices it renamed from the names the scan found.
    /// </summary>
    public class IPScanRefreshArgs : EventArgs
    {
        public SonosMode SonosMode { get; set; }

        public bool IsSonosRefreshSuccess { get; set; }

        public ObservableCollection<Device> NewlyAddedDevices { get; set; }

        public ObservableCollection<Device> RefreshedDevices { get; set; }
    }
}
