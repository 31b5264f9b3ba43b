/*
 * Code-behind for the replace-remote step that sends its button clicks to the
 * ReplaceRemoteViewModel held in ViewModel. Next and a confirmed cancel both end the step through
 * FinishStep. The one exception is a confirmed cancel while the upgrade-flow flag in GlobalState
 * is set, which navigates to "cancel" instead.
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

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    public partial class ReplaceRemoteView : View
    {
        public ReplaceRemoteView()
        {
            InitializeComponent();
            ((ReplaceRemoteViewModel)ViewModel).SetOverlayTimer();
        }
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            ((ReplaceRemoteViewModel)ViewModel).FinishStep();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel does nothing by itself; only the confirmation handler below acts once the
            // user confirms.
            CancelConfirmControl.OpenConfirmationDialog();

        }
        private void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            if (GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {
                // The return keeps FinishStep from also running after the "cancel" navigation.
                base.Navigate("cancel");
                return;
            }
            ((ReplaceRemoteViewModel)ViewModel).FinishStep();
        }


        private void TryAgain_Click(object sender, EventArgs e)
        {
            // The shared overlay flag is raised before TryAgain runs, so it is already true while
            // the retry happens.
            GlobalState.IsReplaceRemoteOverlayDisplay = true;
                ((ReplaceRemoteViewModel)ViewModel).TryAgain();
            
        }


       
    }


}
