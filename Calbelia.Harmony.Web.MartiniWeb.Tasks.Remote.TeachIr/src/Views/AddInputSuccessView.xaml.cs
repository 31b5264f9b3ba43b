/*
 * Hands the two buttons of the success view to its view model: Finish calls NavigateNext and
 * Cancel calls NavigateCancel.
 */
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Views
{
    public partial class AddInputSuccessView : View
    {
        public AddInputSuccessView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ViewModel must be an AddInputSuccessViewModel, or the as-cast gives null and the call
        /// throws.
        /// </summary>
        private void FinishButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as AddInputSuccessViewModel).NavigateNext();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (this.ViewModel as AddInputSuccessViewModel).NavigateCancel();
        }
    }
}
