/*
 * Copies a web-layer RemoteInfo into a new platform RemoteInfo, converting the keypad layout enum
 * and rebuilding the account id.
 */
using UADir = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    public static class RemoteInfoToUserAccountDirectorRemoteInfoConverter
    {
        public static UADir.RemoteInfo Convert(RemoteInfo remoteInfo)
        {
            var remoteInfoObject = new UADir.RemoteInfo();
            
            remoteInfoObject.SkinId         = remoteInfo.SkinId;
            // The layout is matched by its member name through ToString and a case-insensitive
            // Enum.Parse, not by numeric value. A name that the platform enum lacks throws
            // ArgumentException.
            remoteInfoObject.KeyPadLayout   = (UADir.KeyboardLayoutType)System.Enum.Parse(typeof(UADir.KeyboardLayoutType), remoteInfo.KeyPadLayout.ToString(), true);
            remoteInfoObject.UsbPid         = remoteInfo.UsbPid;
            remoteInfoObject.UsbVid         = remoteInfo.UsbVid;

            // A new platform AccountId is built from Value, so remoteInfo.AccountId must be
            // non-null.
            remoteInfoObject.AccountId      = new UADir.AccountId() { Value = remoteInfo.AccountId.Value };
            remoteInfoObject.SerialNumber   = remoteInfo.SerialNumber;

            return remoteInfoObject;
        }

    }
}
