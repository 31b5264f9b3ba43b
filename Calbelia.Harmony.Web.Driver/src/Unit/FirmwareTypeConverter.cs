/*
 * Maps the numeric firmware type reported by a device to a FirmwareType value, and maps a
 * FirmwareType back to its name string. Both directions throw DesktopServiceException with code
 * DS0100 for anything they do not recognise.
 */
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Unit
{
    public static class FirmwareTypeConverter
    {
        private const int FW_NORMALMODE = 0;
        private const int FW_SAFEMODE = 4;
        private const int FW_BOOTLOADER = 3;

        #region Public Methods
        public static FirmwareType Convert(string srcType)
        {
            // StringUtility.StringToNumber turns the text into a number, so only its numeric value
            // matters: 0 gives NormalMode, 3 gives BootLoader and 4 gives SafeMode.
            int flags = StringUtility.StringToNumber(srcType);

            if (flags == FW_NORMALMODE)
            {
                return FirmwareType.NormalMode;
            }
            else if (FW_SAFEMODE == flags)
            {
                return FirmwareType.SafeMode;
            }
            else if (FW_BOOTLOADER == flags)
            {
                return FirmwareType.BootLoader;
            }
            else
            {
                throw new DesktopServiceException("DS0100");
            }
        }

        public static string ToString(FirmwareType fwType)
        {
            if (fwType == FirmwareType.NormalMode)
            {
                return "NormalMode";
            }
            else if (FirmwareType.SafeMode == fwType)
            {
                return "SafeMode";
            }
            else if (FirmwareType.BootLoader == fwType)
            {
                return "BootLoader";
            }

            throw new DesktopServiceException("DS0100");
        }
        #endregion
    }
}
