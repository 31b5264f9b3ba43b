using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// A list of radio button items of which one is chosen: the chosen item is the list's
    /// selection, so SelectionChanged and SelectedValue tell the view what the user picked.
    /// </summary>
    public class RadioButtonListControl : ListBox
    {
        public RadioButtonListControl()
        {
            this.DefaultStyleKey = typeof(RadioButtonListControl);
        }
    }

    /// <summary>
    /// One choice of a RadioButtonListControl.
    /// </summary>
    public class RadioButtonItemControl : ListBoxItem
    {
        public RadioButtonItemControl()
        {
            this.DefaultStyleKey = typeof(RadioButtonItemControl);
        }
    }
}
