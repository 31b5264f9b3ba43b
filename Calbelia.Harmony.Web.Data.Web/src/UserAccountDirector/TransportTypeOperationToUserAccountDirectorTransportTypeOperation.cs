/*
 * Converts a web-layer TransportTypeOperation into the platform UserAccountDirector type for the
 * same operation.
 */
namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    public static class TransportTypeOperationToUserAccountDirectorTransportTypeOperation
    {
        public static Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.TransportTypeOperation Convert(TransportTypeOperation transportTypeOperation)
        {
            // AccountId, AdditionalControlType and DeviceId differ in type between the two layers
            // and go through ConversionHelper.Convert. RegionalCharset has the same type in both
            // and is copied directly.
            return
                new Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.TransportTypeOperation()
                    {
                        AccountId = ConversionHelper.Convert<AccountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId>(transportTypeOperation.AccountId),
                        AdditionalControlType = ConversionHelper.Convert<ControlType, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ControlType>(transportTypeOperation.AdditionalControlType),
                        DeviceId = ConversionHelper.Convert<DeviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId>(transportTypeOperation.DeviceId),
                        RegionalCharset = transportTypeOperation.RegionalCharset
                    };
        }
    }
}
