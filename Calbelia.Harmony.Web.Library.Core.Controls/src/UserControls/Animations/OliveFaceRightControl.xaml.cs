/*
 * Holds only a constructor that builds the control from its markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations
{
    public partial class OliveFaceRightControl : UserControl
    {
        public OliveFaceRightControl()
        {
            InitializeComponent();
        }
    }
}
