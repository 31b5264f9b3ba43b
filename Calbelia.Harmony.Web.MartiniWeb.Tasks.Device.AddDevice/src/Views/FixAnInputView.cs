/*
 * Code-behind for the fix-an-input step that passes Cancel and Next clicks to the view model's
 * NavigateCancel and NavigationNext methods.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class FixAnInputView : View
    {
            public FixAnInputView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The as-cast yields null for any other view model type, so both handlers would then
        /// throw.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as FixAnInputViewModel).NavigateCancel();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
       (this.ViewModel as FixAnInputViewModel).NavigationNext();
        }
    }
}
