namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// An item or control that can be selected.
    /// </summary>
    public interface IsSelectable
    {
        bool IsSelected { get; set; }
    }
}
