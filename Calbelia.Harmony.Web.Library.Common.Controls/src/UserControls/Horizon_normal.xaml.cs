/*
 * Code-behind for a XAML user control that only loads its markup and holds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls
{
    public partial class Horizon_normal : UserControl
    {
        public Horizon_normal()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
