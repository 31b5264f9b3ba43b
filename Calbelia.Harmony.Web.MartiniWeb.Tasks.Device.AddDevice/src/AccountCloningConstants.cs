/*
 * Holds string constants: a path segment, keys in Old and New pairs for account, remote, device,
 * user feature, favorite channels, button sequence, activity, button mapping and commands, one
 * new-side delay-settings key, and four texts for retrieve and clone results.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice
{
    /// <summary>
    /// These are const fields, so the C# compiler copies each value into every assembly that
    /// references it; a changed value reaches those assemblies only after they are rebuilt.
    /// </summary>
    public class AccountCloningConstants
    {
        public const string Device = "/Device";
        public const string AccountKey = "OldAccount";
        public const string RemoteKey = "OldRemote";
        public const string DeviceKey = "OldDevice";
        public const string UserFeaturekey = "OldUserFeature";
        public const string FavoriteChannelskey = "OldFavoriteChannels";
        /// <summary>
        /// The value itself ends in "Key" here, as it does for both button mapping keys and
        /// NewButtonSequenceKey, unlike the other keys, so code should use the constant and not a
        /// retyped string.
        /// </summary>
        public const string ButtonSequenceKey = "OldButtonSequenceKey";
        public const string ActivityKey = "OldActivity";
        public const string ButtonMappingKey = "OldButtonMappingKey";
        public const string NewAccountKey = "NewAccount";
        public const string NewRemoteKey = "NewRemote";
        public const string NewDeviceKey = "NewDevice";
        public const string NewUserFeaturekey = "NewUserFeature";
        public const string NewFavoriteChannelskey = "NewFavoriteChannels";
        public const string NewButtonSequenceKey = "NewButtonSequenceKey";
        public const string NewActivityKey = "NewActivity";
        public const string NewButtonMappingKey = "NewButtonMappingKey";
        public const string RetriveSuccessFulValue = "Retrive SuccessFul";
        public const string RetriveFailedValue = "Retrive Failed";
        public const string CloneSuccessFulValue = "Clone SuccessFul";
        public const string CloneFailedValue = "Clone Failed";
        public const string CommandsKey = "OldCommands";
        public const string NewCommandsKey = "NewCommands";
        public const string NewDelaySettingsKey = "NewDelaySettings";
    }
}
