/*
 * Code-behind for a XAML user control whose constructor only builds its markup-defined content; no
 * storyboard is started from code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class RemoteConnectedStatic : UserControl
    {
        public RemoteConnectedStatic()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
