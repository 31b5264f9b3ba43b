namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The mode a remote or hub is provisioned in; sent to the unit as its number and compared
    /// with <see cref="Remote.Mode"/>. Extender, Hub and Surface keep the numbers of
    /// RemoteInfoConstants.ActiveRemoteMode (a hub is 3, a remote paired to a hub is 4).
    /// </summary>
    public enum RemoteMode
    {
        Master = 0,
        Extender = 2,
        EXTENDER = Extender,
        Hub = 3,
        Surface = 4,
        SurfaceMode = Surface,
        Advanced = 7,
        Bluetooth,
        CloudModeRemote,
        ConfigurationMode,
        Discovery,
        EHID,
        EHIDFull,
        HomeControl,
        IrFailsafeMode,
        LocalModeRemote,
        Rf,
        SFOnlyMode,
        Scene,
        SwitchRemoteRFMode,
        TouchHarmonyPlusHome,
        WiFi,
        ANYWHERE,
        LOBBY
    }
}
