using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// The outcome of one IP scan-and-add run, as the scan manager reports it when the run ends:
    /// whether it succeeded, the devices it added and the account devices it renamed.
    /// </summary>
    public class IPScanRefreshArgs : EventArgs
    {
        public SonosMode SonosMode { get; set; }

        public bool IsSonosRefreshSuccess { get; set; }

        public ObservableCollection<Device> NewlyAddedDevices { get; set; }

        public ObservableCollection<Device> RefreshedDevices { get; set; }
    }
}
