/*
 * Declares a firmware check-and-download contract whose methods return nothing, so results arrive
 * only through the two completion events, each carrying the firmware and response data.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
    public interface IFirmwareRetriever
    {
        event EventHandler<EventArgs<RemoteFirmware, ResponseData>> GetLatestFirmwareCompleted;
        event EventHandler<EventArgs<RemoteFirmware, ResponseData>> DownloadFirmwareCompleted;
       
        void GetLatestFirmware(string skinId, string firmwareConfigUrl, string assetsPath, HarmonyWebUserState state);
        /// <summary>
        /// The optional flag defaults to false when omitted.
        /// </summary>
        void DownloadFirmware(RemoteFirmware remotefirmware, HarmonyWebUserState state, bool trySecondDownloadUri=false);
        void GetLatestFirmwareImageUpdate(string requestUri, HarmonyWebUserState state);
    }
}
