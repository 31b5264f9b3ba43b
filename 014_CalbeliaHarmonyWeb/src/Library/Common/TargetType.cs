namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// None is first, so it is 0 and the default value of an unset field. Values are positional, so
    /// append new targets at the end.
    /// </summary>
    public enum TargetType
    {
        None,
        AccountManager,
        RemoteManager,
        DeviceManager,
        LoggingManager,
        WebClient,
        ActivityManager,
        DesktopService,
        AuthenticationManager,
        GlobalDeviceManager,
        UserFeatureManager,
        InfraredAnalysisManager,
        UserButtonMappingManager,
        DeletionManager,
        UserAccountDirector,
        SecurityDirector,
        PushServer,
        CoreControl,
        ProductManager,
        FavoriteChannelImageManager,
        FirmwareRetriever,
        ContentManager,
        KaDevice,
        DocumentService,
        TimeServer,
        GeorestrictionsServer
    }
}
