namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Published when the reordered list of activities has been saved ("Success").
    /// </summary>
    public class ActivitiesReorderedListUpdatedMessage : MessageBase
    {
        public string ActivitiesReorderingSave { get; set; }
    }
}
