using Calbelia.Harmony.Web.Library.Models.HBus;

namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    /// <summary>
    /// Codes that the pairing validation reports: a reply code of 200 is a success; the failures
    /// are the hub bus codes that the views act on (20001 and 20003 lead to the pairing repair).
    /// </summary>
    public static class ErrorCode
    {
        public const int RetrieveInfoSuccess = 200;
        public const int RemoteInfoAccessError = HBusErrorCodes.NO_PAIRING;
        public const int HubInfoAccessError = HBusErrorCodes.INVALID_PAIRING;
        public const int RemoteDisconnected = HBusErrorCodes.REMOTE_DISCONNECTED;
        public const int MultipleRemotePaired = HBusErrorCodes.MULTIPLE_PAIRING;
    }
}
