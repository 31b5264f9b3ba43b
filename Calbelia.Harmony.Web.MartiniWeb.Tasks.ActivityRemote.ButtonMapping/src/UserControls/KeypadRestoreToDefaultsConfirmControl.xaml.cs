/*
 * Code-behind for a yes/no confirmation control that turns its two routed clicks into separate
 * YesClicked and NoClicked events, leaving the decision and any restore work to the host that
 * subscribes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.UserControls
{
    public partial class KeypadRestoreToDefaultsConfirmControl : UserControl
    {
        public event EventHandler YesClicked;
        public event EventHandler NoClicked;

        public KeypadRestoreToDefaultsConfirmControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards the click only when there is a subscriber; the host gets the clicked element as
        /// sender and empty EventArgs.
        /// </summary>
        void OnYesClicked(object sender, RoutedEventArgs e)
        {
            if (YesClicked != null)
                YesClicked(sender, new EventArgs());
        }

        /// <summary>
        /// Works like OnYesClicked for the No choice; with no subscriber the click does nothing.
        /// </summary>
        void OnNoClicked(object sender, RoutedEventArgs e)
        {
            if (NoClicked != null)
                NoClicked(sender, new EventArgs());
        }
    }
}
