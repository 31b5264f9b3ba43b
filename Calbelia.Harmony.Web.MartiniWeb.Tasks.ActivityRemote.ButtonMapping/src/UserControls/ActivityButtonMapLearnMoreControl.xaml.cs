/*
 * Code-behind for a user control that turns a routed click into a plain OkClicked event, so a host
 * can react without handling the control's inner elements.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.UserControls
{
    public partial class ActivityButtonMapLearnMoreControl : UserControl
    {
        public event EventHandler OkClicked;   

        public ActivityButtonMapLearnMoreControl()
        {
            InitializeComponent();
        }

        void OnOkClicked(object sender, RoutedEventArgs e)
        {
            // Raising the event only when there is a subscriber avoids a NullReferenceException;
            // the original sender is passed on, but the routed arguments are replaced by empty
            // EventArgs.
            if (OkClicked != null)
                OkClicked(sender, new EventArgs()); 
        }        
    }
}
