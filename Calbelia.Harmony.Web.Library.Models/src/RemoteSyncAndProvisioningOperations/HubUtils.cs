using System;

namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    /// <summary>
    /// Checks on a hub's firmware version, written "major.minor.build" with anything after the
    /// digits of a part ignored ("4.15-5-g22cfdd0" is 4.15.0).
    /// </summary>
    public static class HubUtils
    {
        /// <summary>
        /// True when the version is older than 4.14.18; a version that can't be read is not.
        /// </summary>
        public static bool isFirmwareVersionLessThan_4_14_18(string firmwareVersion)
        {
            Version version = ParseFirmwareVersion(firmwareVersion);
            return version != null && version < new Version(4, 14, 18);
        }

        private static Version ParseFirmwareVersion(string firmwareVersion)
        {
            if (string.IsNullOrEmpty(firmwareVersion))
            {
                return null;
            }

            string[] parts = firmwareVersion.Split('.');
            int[] numbers = new int[3];
            for (int i = 0; i < numbers.Length && i < parts.Length; i++)
            {
                string part = parts[i];
                int digits = 0;
                while (digits < part.Length && char.IsDigit(part[digits]))
                {
                    digits++;
                }
                if (digits == 0)
                {
                    if (i == 0)
                    {
                        return null;
                    }
                    break;
                }
                numbers[i] = int.Parse(part.Substring(0, digits));
                if (digits < part.Length)
                {
                    break;
                }
            }
            return new Version(numbers[0], numbers[1], numbers[2]);
        }
    }
}
