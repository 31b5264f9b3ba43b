/*
 * A content control that adds no behavior; its look comes from the default style keyed to its own
 * type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    public class GroupBoxControl : ContentControl
    {
        public GroupBoxControl()
        {
            DefaultStyleKey = typeof(GroupBoxControl);
        }
    }
}
