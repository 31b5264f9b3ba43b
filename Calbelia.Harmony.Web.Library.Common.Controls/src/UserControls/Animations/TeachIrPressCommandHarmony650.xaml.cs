/*
 * WPF user control that starts its AnimationMain animation when the ControlLoaded handler runs,
 * and has no other behavior in code.
 */
using System.Windows; 
using System.Windows.Controls; 
using System.Windows.Media.Animation; 
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations 
{ 
    public partial class TeachIrPressCommandHarmony650 : UserControl 
    { 
        public TeachIrPressCommandHarmony650() 
        { 
            InitializeComponent(); 
        }

        private void ControlLoaded(object sender, RoutedEventArgs e) 
        { 
            // This runs after construction, so InitializeComponent has already assigned
            // AnimationMain.
            AnimationMain.Begin(); 
        } 
    } 
}
