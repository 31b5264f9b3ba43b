/*
 * Sends Cancel clicks to the PairRemoteViewModel in the inherited ViewModel property; the view
 * keeps no state.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class PairRemoteView : View
    {
        /// <summary>
        /// InitializeComponent creates PageStrings and SpinnerTextStoryBoard from the XAML.
        /// </summary>
        public PairRemoteView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If ViewModel holds another type, the as-cast yields null and this throws.
        /// </summary>
        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (ViewModel as ViewModels.PairRemoteViewModel).HandleCancelButtonClick();
        }
    }
}
