/*
 * Lists the hub bus operations a caller passes to BeginSimplePostResponse. Only the names live
 * here, and each member takes the next integer after the one before it, counting from None.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// The hub bus requests sent through BeginSimplePostResponse.
    /// </summary>
    public enum HBusOperationType
    {
        /// <summary>
        /// None is the zero value, so an unassigned field of this type reads as None.
        /// </summary>
        None,
        JSonConnection,
        JSonConnectionWithoutCloseChannel,
        PostToResource,
        PostToResourceJson,
        PostToResourceJson_WithFlash,
        PostToResourceJson_NoFlash,
        PostToResourceJson_XX,
        SendCommand,
        RemoteSysLog,
        RemoteDeviceInfo,
        HBRemote_UnpairFromHub,
        HBHub_GetHubIpScanResults,
        HBHub_GetHubDeviceInfo,
        HBHub_GetDeviceInfo,
        HubZScan,
        HubSysLog,
        HubSysInfo,
        HubRFConnectivityStatus,
        HubProvision,
        HubDeviceInfo,
        GetHubProvisionInfo,
        GetHubFirmwareUpdateStatus,
        CheckHubFirmwareUpdate,
        InitiateHubSync,
        InitiateHubFirmwareUpdate,
        InitiateRFPairing,
        InitiateRFAutoPairing,
        GetRokuChannels,
        GetAllMetadata,
        GET_CONFIG,
        GET_ACCOUNT_CAPABILITIES,
        ChangeChannels,
        POST_VMWARE,
        POST_VIZIO_STATUS
    }
}
