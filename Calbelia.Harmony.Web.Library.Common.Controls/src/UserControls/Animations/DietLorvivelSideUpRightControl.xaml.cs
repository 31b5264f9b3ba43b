/*
 * Code-behind for a XAML user control; its constructor only loads the markup through
 * InitializeComponent and adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class DietLorvivelSideUpRightControl : UserControl
    {
        public DietLorvivelSideUpRightControl()
        {
            InitializeComponent();
        }
    }
}
