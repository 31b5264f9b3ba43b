/*
 * Maps a firmware or configuration type name to its region id string, ignoring case, and throws
 * for any name it does not list.
 */
using System;

namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    public static class MapFirmwareTypeToRegionId
    {
        public static string GetRegionId(string fwType)
        {
            // A null fwType fails on ToLower before any comparison.
            if (fwType.ToLower().Equals("firmware_boot"))
            {
                return "0";
            }

            if (fwType.ToLower().Equals("firmware_default"))
            {
                return "1";
            }

            if (fwType.ToLower().Equals("firmware_main"))
            {
                return "2";
            }

            if (fwType.ToLower().Equals("configuration_static"))
            {
                return "3";
            }

            if (fwType.ToLower().Equals("configuration_main"))
            {
                return "4";
            }

            if (fwType.ToLower().Equals("firmware_cpld"))
            {
                return "5";
            }
            // The ids are not contiguous: after 5 come 11 and 20.
            if (fwType.ToLower().Equals("firmware_piclib"))
            {
                return "11";
            }

            if (fwType.ToLower().Equals("reset"))
            {
                return "20";
            }

            // Unknown names raise a plain Exception, not a RomBuildException.
            throw new Exception(string.Format("Invalid firmware type: {0}", fwType));
        }
    }
}
