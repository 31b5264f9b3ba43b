namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// The desktop service operations the communicator starts; the name (lowercased by the
    /// desktop service client) is the operation name the driver runs.
    /// </summary>
    public enum RemoteOperationType
    {
        None,
        getAvailableWifiNetworks,
        getWifiStatus,
        getWifiNetworkStatus,
        saveWifiNetworkSettings,
        saveUnitProperties,
        saveProvisionSettings,
        getProvisionSettingStatus,
        syncRemote,
        getDeviceInfo,
        getProvisionInfo,
        saveProvisionInfo,
        getRequest,
        postResponse,
        getOnRemoteChanges,
        saveConfigChanged,
        hubFirmwareUpgrade,
        simplepostresponse,
        factoryReset,
        firmwarePatch,
        reportCommandProgress,
        learnIR
    }
}
