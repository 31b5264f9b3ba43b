/*
 * Code-behind for a wizard step whose three buttons only route navigation: Next and Cancel hand
 * off to the step's own view model, while Previous asks the shared navigation controller to
 * resolve a "back" target from the current view model and navigates there.
 */
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using C = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
 namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
	public partial class InputCommandSelectionView : View
	{
		public InputCommandSelectionView()
		{
			InitializeComponent();
		}

		#region button click event handlers

		protected void NextButton_Click(object sender, RoutedEventArgs e)
		{
			// The view model must be this step's type, because the cast yields null otherwise.
			var _vm = ViewModel as C.InputCommandSelectionViewModel;
			_vm.NavigateNext();
		}

		protected void PreviousButton_Click(object sender, RoutedEventArgs e)
		{
			// The "back" target is resolved relative to the current view model.
			base.Navigate(base.ViewModel.NavigationController.ResolveNavigation(base.ViewModel, "back"));
		}

		protected void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			var _vm = ViewModel as C.InputCommandSelectionViewModel;
			_vm.NavigateCancel();
		}

		#endregion
	}
}
