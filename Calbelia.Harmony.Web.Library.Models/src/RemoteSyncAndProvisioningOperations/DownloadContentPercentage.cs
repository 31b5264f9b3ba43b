/*
 * Holds one integer per named step, in two families, ExtMode and HubMode, as a serializable data
 * contract. The class has no logic. Every property is a plain auto-property that defaults to 0,
 * and nothing here links the values to each other or limits their range.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    /// <summary>
    /// DataContract makes serialization opt-in, so only members marked DataMember are written. By
    /// default each property name is also its element name, so renaming a property changes the wire
    /// format, and data written under the old name would no longer bind.
    /// </summary>
    [DataContract]
    public class DownloadContentPercentage
    {
        /// <summary>
        /// A member that is missing from incoming data keeps its default of 0, because the
        /// serializer does not require every member to be present.
        /// </summary>
        [DataMember]
        public int ExtModeBasicSettingsWithoutFavorites { get; set; }
        [DataMember]
        public int ExtModeBasicSettingsWithFavorites { get; set; }
        [DataMember]
        public int ExtModeFavorites { get; set; }
        [DataMember]
        public int ExtModeRemoteUpdate { get; set; }
        [DataMember]
        public int ExtModeRemoteFirmware { get; set; }
        [DataMember]
        public int ExtModeBasicSettingsWithFirmware { get; set; }
        [DataMember]
        public int ExtModeRemoteFirmwareWithoutFavorites { get; set; }
        [DataMember]
        public int ExtModeHubFirmware { get; set; }
        [DataMember]
        public int ExtModeFirmwareTimer { get; set; }
        [DataMember]
        public int ExtModeAfterFirmwareTimer { get; set; }
        [DataMember]
        public int ExtModeWithoutFirmwareAndFavoritesTimer { get; set; }
        [DataMember]
        public int ExtModeWithoutFirmwareTimer { get; set; }
        [DataMember]
        public int ExtModeHubFirmwareTimer { get; set; }
        /// <summary>
        /// The HubMode members below are independent of the ExtMode ones above and are serialized
        /// in the same way.
        /// </summary>
        [DataMember]
        public int HubModeHubReprovision { get; set; }
        [DataMember]
        public int HubModeHubConfig { get; set; }
        [DataMember]
        public int HubModeAccountInfo { get; set; }
        [DataMember]
        public int HubModeRemoteFirmware { get; set; }
        [DataMember]
        public int HubModeHubFirmware { get; set; }
        [DataMember]
        public int HubModeHubReprovisionAfterFirmware { get; set; }
        [DataMember]
        public int HubModeHubConfigAfterFirmware { get; set; }
        [DataMember]
        public int HubModeHubFirmwareWithRemoteFirmware { get; set; }
        [DataMember]
        public int HubModeHubReprovisionWithBothFirmware { get; set; }
        [DataMember]
        public int HubModeHubConfigWithBothFirmware { get; set; }
        [DataMember]
        public int HubModeBothFirmwareTimer { get; set; }
        [DataMember]
        public int HubModeFirmwareTimer { get; set; }
        [DataMember]
        public int HubModeAfterFirmwareTimer { get; set; }
        [DataMember]
        public int HubModeWithoutFirmwareTimer { get; set; }
        [DataMember]
        public int HubModeAccountInfoWithFavoritesTimer { get; set; }
        [DataMember]
        public int HubModeAccountInfoWithoutFavoritesTimer { get; set; }
        /// <summary>
        /// Stopper is serialized like every other member; nothing in this class gives it a special
        /// role.
        /// </summary>
        [DataMember]
        public int Stopper { get; set; }

    }
}
