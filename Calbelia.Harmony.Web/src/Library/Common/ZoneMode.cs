namespace Calbelia.Harmony.Web.Library.Common
{
    public enum ZoneMode
    {
        /// <summary>
        /// None = 0 is the default, so an unset mode matches no zone action.
        /// </summary>
        None,
        Add,
        ReAdd,
        Edit,
        Delete,
        AddCustomZone,
        AddDevice,
        Create,
        DeleteMode,
        DeleteZone,
        DeleteZoneDevice,
        ManageDelete,
        ManageSelect,
        MultiZoneAdd,
        NonGuided,
        Primary,
        Rename,
        // the network scan's name for adding a receiver's zones, which the zones page reads as Add
        AddZone = Add
    }
}
