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

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
                // The key string has to match the transition name the wizard defines for this
                // view.
                Navigate("cancel");
        }
     
    }
}
