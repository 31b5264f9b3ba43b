/*
 * Code-behind that hands this view's clicks to a ResetHarmonyLinkRequestViewModel. Next calls
 * NavigateNext straight away. Cancel only opens a confirmation dialog, and NavigateCancel runs
 * just when that dialog reports the user confirmed. The view keeps no state of its own and relies
 * on ViewModel holding that view model type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using NJson = Newtonsoft.Json;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Library.Core.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    public partial class ResetHarmonyLinkRequestView : View
    {
        /// <summary>
        /// Class to Generate the View.
        /// </summary> 
        public ResetHarmonyLinkRequestView()
        {
            InitializeComponent();
        }
     

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (( ResetHarmonyLinkRequestViewModel)ViewModel).NavigateNext();
           
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
           
                // Opening the dialog is the only effect of the Cancel button; leaving the flow is
                // left to the confirmed event.
                CancelConfirmControl.OpenConfirmationDialog();
            

        }

        /// <summary>
        /// This handler is reached only after the user agrees in the confirmation dialog, so the
        /// cancel is never taken on one click.
        /// </summary>
        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            ((ResetHarmonyLinkRequestViewModel)ViewModel).NavigateCancel();
        }


    }
}
