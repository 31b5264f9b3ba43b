using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;



namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{

    public partial class RenameDeviceNameView : View
    {
        public RenameDeviceNameView()
        {
            InitializeComponent();
        }            

        /// <summary>
        /// Leaves the rename step through the "cancel" navigation key.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as ViewModels.RenameDeviceNameViewModel).HandleNextButtonClick();
        }

        /// <summary>
        /// Each edit of the name is checked by the view model, which marks the field with its error.
        /// </summary>
        private void DeviceNameTextBox_TextModified(object sender, Library.Common.TextModifiedEventArgs e)
        {
            (ViewModel as ViewModels.RenameDeviceNameViewModel).DeviceNameTextBox_TextChanged(sender, e);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
                // The key string has to match the transition name the wizard defines for this
                // view.
                Navigate("cancel");
        }
     
    }
}
