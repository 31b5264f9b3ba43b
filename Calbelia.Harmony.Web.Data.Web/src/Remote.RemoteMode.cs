namespace Calbelia.Harmony.Web.Data.Web
{
    public partial class Remote
    {
        /// <summary>
        /// Values of <see cref="Mode"/> for remotes that belong to a hub. A hub (the network master)
        /// is mode 3, as the activity summary tests it; a remote hot-paired to a hub is mode 4, as
        /// pairing writes it. The mobile access point has a mode of its own.
        /// </summary>
        public static class RemoteMode
        {
            public const int REMOTE_MODE_NETWORK_MASTERED = 3;
            public const int REMOTE_MODE_SPRITE_PAIRED_REMOTE = 4;
            public const int REMOTE_MODE_MOBILE_ACCESS_POINT = 5;
            // The dashboard's names: a hub, and a remote paired to a hub.
            public const int HubMode = REMOTE_MODE_NETWORK_MASTERED;
            public const int HubPlusMode = REMOTE_MODE_SPRITE_PAIRED_REMOTE;
        }
    }
}
