/*
 * Holds only a constructor that loads the control's XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations
{
    public partial class OliveFaceLeftControl : UserControl
    {
        public OliveFaceLeftControl()
        {
            InitializeComponent();
        }
    }
}
