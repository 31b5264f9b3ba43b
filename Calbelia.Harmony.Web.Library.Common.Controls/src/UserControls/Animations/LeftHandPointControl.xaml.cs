/*
 * A user control whose only code loads its defined content through InitializeComponent in its
 * constructor.
 */
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations
{
    public partial class LeftHandPointControl : UserControl
    {
        public LeftHandPointControl()
        {
            InitializeComponent();
        }
    }
}
