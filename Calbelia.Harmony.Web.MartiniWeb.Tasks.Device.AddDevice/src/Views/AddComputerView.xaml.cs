/*
 * Code-behind for a computer-type screen. Three radio buttons share one click handler, which tells
 * the view model that a choice was made and which model name it maps to. Add and Cancel clicks go
 * straight to the view model. Activate unchecks all three buttons, whatever its argument.
 */
using System.Windows;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using System.Windows.Controls;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class AddComputerView : View
    {
        public AddComputerView()
        {
            InitializeComponent();
            MacRadioButton.Click += groupRadioButton_checked;
            WindowsRadioButton.Click += groupRadioButton_checked;
            OtherRadioButton.Click += groupRadioButton_checked;
        }
        public override void Activate(bool activate)
        {
            this.MacRadioButton.IsChecked = false;
            this.WindowsRadioButton.IsChecked = false;
            this.OtherRadioButton.IsChecked = false;
        }
        void AddButton_Click(object sender, RoutedEventArgs e)
        {
            ((AddComputerViewModel)base.ViewModel).HandleAddDeviceClick();
        }
        void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            ((AddComputerViewModel)base.ViewModel).HandleCancelClick();
        }
        void groupRadioButton_checked(object sender, RoutedEventArgs e)
        {
            RadioButton currentBtn = (RadioButton)sender;

            // IsChecked is a nullable bool, so both true and null pass this test; this code only
            // ever sets the flag to true and never clears it.
            if (currentBtn.IsChecked != false)
            {
                ((AddComputerViewModel)base.ViewModel).IsCheckboxChecked = true;
            }

            // Tag is compared as a string: "0" gives MacPC, "1" gives WindowsPC, and any other
            // tag, including none, gives OtherPC.
            if ((string)currentBtn.Tag == "0")
            {
                ((AddComputerViewModel)base.ViewModel).SelectedModelName = "MacPC";
            }
            else if ((string)currentBtn.Tag == "1")
            {
                ((AddComputerViewModel)base.ViewModel).SelectedModelName = "WindowsPC";
            }
            else
            {
                ((AddComputerViewModel)base.ViewModel).SelectedModelName = "OtherPC";
            }
        }
    }
}
