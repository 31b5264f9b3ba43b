using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// The drop-down list the views use for their device, mode and option choices: a ComboBox
    /// under the name and style key the views give it.
    /// </summary>
    public class MagicComboBox : ComboBox
    {
        public MagicComboBox()
        {
            this.DefaultStyleKey = typeof(MagicComboBox);
        }
    }
}
