/*
 * WPF user control with no behavior in code; its constructor only loads the control's markup
 * through InitializeComponent.
 */
using System.Windows; 
using System.Windows.Controls; 
using System.Windows.Media.Animation; 

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations 
{ 
    public partial class TvFrontControl : UserControl 
    { 
        public TvFrontControl() 
        { 
            InitializeComponent(); 
        } 
    } 
}
