/*
 * Sends the Done click to the RemoteLanguagePickerViewModel's OkButtonClick through the inherited
 * ViewModel property.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class RemoteLanguagePickerView : View
    {
        /// <summary>
        /// InitializeComponent must run before DoneButton or LayoutRoot is used.
        /// </summary>
        public RemoteLanguagePickerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for another view model type; a null
        /// ViewModel throws NullReferenceException on the call.
        /// </summary>
        private void DoneButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ((ViewModels.RemoteLanguagePickerViewModel)ViewModel).OkButtonClick();
        }
    }
}
