/*
 * Holds one remote firmware package: its version strings, remote name and skin, download
 * locations, raw bytes and image. Every property is marked NonWebConvertable. FirmwareType is
 * computed from DownloadUri instead of being stored.
 */
using System;
using Calbelia.Harmony.Web.Data.Web.Attributes;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class RemoteFirmware
    {
        [NonWebConvertable]
        public string FirmwareVersion { get; set; }

        [NonWebConvertable]
        public string RemoteName { get; set; }

        [NonWebConvertable]
        public string PackageVersion { get; set; }

        [NonWebConvertable]
        public string RemoteSkin { get; set; }

        [NonWebConvertable]
        public Uri DownloadUri { get; set; }

        [NonWebConvertable]
        public Uri DownloadUri2 { get; set; }

        [NonWebConvertable]
        public byte[] FirmwareData { get; set; }

        [NonWebConvertable]
        public string FirmwareType
        {
            get
            {
                if (DownloadUri != null)
                {
                    // Splitting on every dot leaves the text after the last dot as the final part,
                    // so a URI ending in "update.bin" yields "bin".
                    string[] parts = DownloadUri.ToString().Split(new char[] { '.' });
                    if (parts.Length > 0)
                    {
                        string ext = parts[parts.Length - 1];
                        // Enum.IsDefined with a string is case-sensitive, so the extension must
                        // exactly match a member name; anything else falls through to "unknown".
                        if (Enum.IsDefined(typeof(RemoteOperationFileTypes), ext))
                        {
                            return ext;
                        }
                    }
                }
                return RemoteOperationFileTypes.unknown.ToString();
            }
        }

        [NonWebConvertable]
        public FirmwareImage FirmwareImage { get; set; }
    }
}
