/*
 * Shared constant naming the Watch TV activity for LCD button customization.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Constants
{
    public static class LCDButtonCustomizationConstant
    {
        public const string WatchTVActivity = "Watch TV";
    }
}
