/*
 * Stands in for the firmware service. Asking for the latest firmware raises
 * GetLatestFirmwareCompleted at once, inside the same call, with a made-up version for the
 * requested skin. A download builds an address from the skin id and reads it with a WebClient,
 * carrying the caller's state and the firmware object together in a RemoteFirmwareReadState. When
 * the read completes, DownloadFirmwareCompleted is raised with the firmware and a ResponseData
 * that holds any error.
 */
using System;
using System.Net;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using System.Windows.Threading;

namespace Calbelia.Harmony.Web.Data.Access
{
    public class MockWebFirmwareRetriever : IFirmwareRetriever
    {
        public event EventHandler<EventArgs<RemoteFirmware, ResponseData>> GetLatestFirmwareCompleted;
        public event EventHandler<EventArgs<RemoteFirmware, ResponseData>> DownloadFirmwareCompleted;
        /// <summary>
        /// Pairs the caller's state with the firmware being filled in, because OpenReadAsync
        /// accepts only one user-state object.
        /// </summary>
        internal class RemoteFirmwareReadState
        {
            public HarmonyWebUserState State { get; private set; }
            public RemoteFirmware Firmware { get; private set; }
            public RemoteFirmwareReadState(HarmonyWebUserState state, RemoteFirmware firmware)
            {
                State = state;
                Firmware = firmware;
            }
        }
        public void GetLatestFirmwareImageUpdate(string requestURI, HarmonyWebUserState state)
        {
            // As GetLatestFirmware, for the skin that the request names (its skin= parameter).
            string skinId = string.Empty;
            // Takes everything after the first '?', or nothing when the URI is null or has none.
            // For example, "...?a=1&skin=12" gives the query "a=1&skin=12" and the skin id "12";
            // without a '?', Split yields one empty part and the skin id stays empty.
            string query = requestURI == null || requestURI.IndexOf('?') < 0 ? string.Empty : requestURI.Substring(requestURI.IndexOf('?') + 1);
            foreach (string parameter in query.Split('&'))
            {
                if (parameter.StartsWith("skin=", StringComparison.Ordinal))
                {
                    // The value is URL-unescaped, and when skin= appears more than once the last
                    // one wins.
                    skinId = Uri.UnescapeDataString(parameter.Substring("skin=".Length));
                }
            }
            GetLatestFirmware(skinId, null, null, state);
        }

        public void GetLatestFirmware(string skinId, string firmwareConfigUrl, string assetsPath, HarmonyWebUserState state)
        {
            // With no subscriber nothing is raised and the call does nothing; the config URL and
            // assets path are not used.
            if (GetLatestFirmwareCompleted != null)
            {
                // mock remote firmware
                GetLatestFirmwareCompleted(this, new EventArgs<RemoteFirmware, ResponseData>(new RemoteFirmware { FirmwareVersion = "0.2.0", RemoteSkin=skinId }, new ResponseData(false, null, state)));
            }
        }

        public void DownloadFirmware(RemoteFirmware remotefirmware, HarmonyWebUserState state, bool trySecondDownloadUri = false)
        {
            string downloadUrl = "http://devweb.example/MartiniDoc/MartiniFirmware/SingleUpgrade0{0}.hfw2";
            // The skin id is put into the template's {0}, just after the fixed "0" in the file
            // name; the trySecondDownloadUri flag has no effect here.
            remotefirmware.DownloadUri = new Uri(string.Format(downloadUrl, remotefirmware.RemoteSkin));

            DownloadFirmwareURI(remotefirmware, state);
        }

        protected void DownloadFirmwareURI(RemoteFirmware remotefirmware, HarmonyWebUserState state)
        {
            WebClient webclient = new WebClient();

            webclient.OpenReadCompleted += webclient_OpenReadCompleted;
            // The read state lets the handler get back both the firmware object to fill and the
            // caller's state.
            webclient.OpenReadAsync(remotefirmware.DownloadUri, new RemoteFirmwareReadState(state, remotefirmware));
        }

        protected void webclient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            RemoteFirmwareReadState readState = (RemoteFirmwareReadState)e.UserState;
            HarmonyWebUserState state = readState.State;
            ResponseData responseData;
            if (e.Error == null)
            {
                // Only a successful read sets FirmwareData; the whole body is read through
                // ReadStream before the event is raised.
                readState.Firmware.FirmwareData = ReadStream(e.Result);
                responseData = new ResponseData(false, null, state);
                DownloadFirmwareCompleted(this, new EventArgs<RemoteFirmware, ResponseData>(readState.Firmware, responseData));
            }
            else
            {
                // On error the exception goes to subscribers inside the ResponseData, and the
                // firmware keeps whatever data it had.
                responseData = new ResponseData(false, e.Error, state);
                DownloadFirmwareCompleted(this, new EventArgs<RemoteFirmware, ResponseData>(readState.Firmware, responseData));
            }
        }

        protected byte[] ReadStream(Stream stream)
        {
            byte[] buffer = new byte[32768];
            using (MemoryStream ms = new MemoryStream())
            {
                while (true)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                    {
                        return ms.ToArray();
                    }
                    ms.Write(buffer, 0, read);
                }
            }
        }
    }
}
