/*
 * Supplies a fixed set of default values for a DownloadContentPercentage object through one static
 * property. The entries fall into two name groups, ExtMode and HubMode, plus a lone Stopper entry.
 * Each group mixes step entries with entries whose names end in Timer.
 */
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;

namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    public class DefaultDownloadContentPercentageProvider
    {
        /// <summary>
        /// The property is static and has no backing field, so no provider instance is needed and
        /// nothing is shared between reads.
        /// </summary>
        public static DownloadContentPercentage DefaultDownloadContentPercentage
        {
            get
            {
                // Each read builds a new object. A caller that changes the returned values
                // therefore does not alter what the next caller receives. Changing a copy that has
                // already been fetched is how to adjust the defaults without side effects
                // elsewhere.
                return new DownloadContentPercentage
                           {
                               ExtModeBasicSettingsWithoutFavorites = 97,
                               ExtModeBasicSettingsWithFavorites = 60,
                               ExtModeFavorites = 97,
                               ExtModeRemoteUpdate = 100,
                               ExtModeRemoteFirmware = 60,
                               ExtModeBasicSettingsWithFirmware = 80,
                               ExtModeRemoteFirmwareWithoutFavorites = 70,
                               ExtModeHubFirmware = 95,
                               ExtModeFirmwareTimer=3000,
                               ExtModeAfterFirmwareTimer = 1500,
                               ExtModeWithoutFirmwareAndFavoritesTimer=200,
                               ExtModeWithoutFirmwareTimer = 400,
                               ExtModeHubFirmwareTimer = 1500,
                               HubModeHubReprovision = 30,
                               HubModeHubConfig = 70,
                               HubModeAccountInfo = 100,
                               HubModeRemoteFirmware = 50,
                               HubModeHubFirmware = 50,
                               HubModeHubReprovisionAfterFirmware = 55,
                               HubModeHubConfigAfterFirmware = 85,
                               HubModeHubFirmwareWithRemoteFirmware = 70,
                               HubModeHubReprovisionWithBothFirmware = 75,
                               HubModeHubConfigWithBothFirmware = 92,
                               HubModeBothFirmwareTimer = 4000,
                               HubModeFirmwareTimer = 3700,
                               HubModeAfterFirmwareTimer = 1000,
                               HubModeWithoutFirmwareTimer = 500,
                               HubModeAccountInfoWithFavoritesTimer = 7000,
                               HubModeAccountInfoWithoutFavoritesTimer = 3000,
                               Stopper = 2,
                           };
            }
        }
    }
}
