/*
 * The constructor only calls InitializeComponent to build the control from its markup, and this
 * part names no base type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.Animations
{
    /// <summary>
    /// Interaction logic for LaptopUSBCornerControl.xaml
    /// </summary>
    public partial class LaptopUSBCornerControl 
    {
        public LaptopUSBCornerControl()
        {
            InitializeComponent();
        }
    }
}
