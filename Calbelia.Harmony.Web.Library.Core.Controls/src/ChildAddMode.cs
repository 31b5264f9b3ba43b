using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Core.Controls
{
    /// <summary>
    /// Sets where newly added children are placed relative to the existing ones.
    /// </summary>
    public enum ChildAddMode
    {
        Insert,//Insert every thing after top-most child
        Append //Put every thing as the bottom-most child
    }
}
