/*
 * Code-behind for the add-device view that passes button clicks to its HomeControlAddViewModel,
 * including the device bound to the row whose Add button was pressed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class HomeControlAddView : View
    {
        public HomeControlAddView()
        {
            InitializeComponent();
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            HomeControlAddViewModel model = ViewModel as HomeControlAddViewModel; 
            if (model != null)
            {
                try
                {  
                    // The device is the DataContext of the StackPanel directly containing the
                    // clicked button, so that panel must be bound to a Device.
                    model.HCSelectedDevice = (((sender as Button).Parent as StackPanel).DataContext as Web.Data.Web.Device);
						
					// The selection is set first so the view model's add handler sees this row's
					// device.
					model.AddButtonClicked(this,new RoutedEventArgs());
				}
                catch { }
            }
        }

        private void DoneButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as HomeControlAddViewModel).DoneButtonClicked();
        }

        private void FaqOkButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as HomeControlAddViewModel).FaqOkClick();
        }
 
    }
}
