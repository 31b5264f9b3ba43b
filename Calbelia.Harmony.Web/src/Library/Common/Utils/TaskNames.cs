/*
 * Names the workflow setup tasks with values counted up from one, so default(TaskNames) is zero
 * and matches no member.
 */
namespace Calbelia.Harmony.Web.Library.Common.Utils
{
    /// <summary>
    /// Providing names of the workflow task execution.
    /// </summary>
    public enum TaskNames
    {
        /// <summary>
        /// Later members take consecutive values, so inserting one here renumbers every member
        /// after it.
        /// </summary>
        WiFiSetup = 1,
        ModelInfo,        
        Devices,
        Activities,
        Sync,
        KeyboardSetup,
        ActivityMapping,
        FavoriteChannels,
        OrganizeFavoriteChannels,
        NameYourHub,
        SwitchToMobileSetup,
        DeviceMapping,
        Activity,
        ActivityTask,
        AddActivities,
        AddDevice,
        AddDevices,
        AddFavorites,
        ConfirmBrand,
        DFBAddFavorites,
        EnterBrands,
        NameHub,
        /// <summary>
        /// None is 23, not zero.
        /// </summary>
        None,
        RemoteManagement,
        SetupKeyboardTouchpad,
        SetupWifi,
        SmartControl,
        SyncRemote,
        TVSeriesProvider,
        RemoteSyncTask
    }
}
