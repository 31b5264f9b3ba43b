namespace Calbelia.Harmony.Web.Library.WFM.Core.NavigationController
{
    /// <summary>
    /// The controller of a task that has none: every navigate string is its own condition.
    /// </summary>
    public class NullNavigationController : AbstractNavigationController
    {
    }
}
