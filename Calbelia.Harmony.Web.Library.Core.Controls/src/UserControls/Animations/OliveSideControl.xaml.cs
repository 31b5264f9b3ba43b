/*
 * Code-behind with no behaviour beyond building the markup-defined control in its constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations
{
    public partial class OliveSideControl : UserControl
    {
        public OliveSideControl()
        {
            InitializeComponent();
        }
    }
}
