using System;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Driver;

namespace Calbelia.Harmony.Web.Driver.UnitProperties
{
    /// <summary>
    /// This class contains the event data for GetAvailableWifiNetworksCompleted 
    /// event in the IUnitProperty interface
    /// </summary>
    public class GetAvailableWifiNetworksCompletedEventArgs : EventArgs
    {

        /// <summary>
        /// Success form: carries the network list and leaves Error null.
        /// </summary>
        public GetAvailableWifiNetworksCompletedEventArgs(ObservableCollection<WifiNetwork> availableNetworks)
        {
            this.AvailableNetworks = availableNetworks;
        }

        /// <summary>
        /// Failure form: carries the error and leaves AvailableNetworks null, so handlers should
        /// check Error first.
        /// </summary>
        public GetAvailableWifiNetworksCompletedEventArgs(DesktopServiceRuntimeException error)
        {
            this.Error = error;
        }

        /// <summary>
        /// Gets or sets the available wifi networks
        /// </summary>
        public ObservableCollection<WifiNetwork> AvailableNetworks { get; set; }

        /// <summary>
        /// Gets or sets the operation error
        /// </summary>
        public DesktopServiceRuntimeException Error { get; set; }
    }
}
