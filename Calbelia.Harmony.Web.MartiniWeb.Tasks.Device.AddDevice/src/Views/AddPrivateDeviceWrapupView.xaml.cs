/*
 * Code-behind for a wizard's wrap-up step: the finish button forwards to the view model's
 * next-click handler, and the guided control's completion event navigates back or to the view the
 * navigation controller resolves for "next".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class AddPrivateDeviceWrapupView : View
    {
        public AddPrivateDeviceWrapupView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast assumes the bound ViewModel is the wrap-up view model.
        /// </summary>
        private void FinishButton_Click(object sender, RoutedEventArgs e)
        {
            ((ViewModels.AddPrivateDeviceWrapupViewModel)ViewModel).HandleNextClick();
        }
        
        protected void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
        {
            // Any value other than "Back" or "Next" causes no navigation.
            switch (e.Value)
            {
                case "Back":
                    this.Navigate("back");
                    break;
                case "Next":
                    this.Navigate(ViewModel.NavigationController.ResolveNavigation(ViewModel, "next"));
                    break;
            }
        }
    }
}
