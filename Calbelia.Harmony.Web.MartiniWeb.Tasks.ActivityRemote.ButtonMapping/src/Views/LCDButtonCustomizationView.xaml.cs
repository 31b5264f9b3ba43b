/*
 * Code-behind for the LCD button customization view. Each list selection and button click is
 * passed straight to the matching LCDButtonCustomizationViewModel method. Each time the view
 * activates, it picks the favorites list style and row template from the active remote family and
 * the view model's IsActivityMode flag. Styling waits for activation, not the constructor, because
 * it reads the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
	public partial class LCDButtonCustomizationView : View
	{
		#region Construction
		/// <summary>
		/// <see cref="LCDButtonCustomizationView"/>, default constructor.
		/// </summary>
		public LCDButtonCustomizationView()
		{
			InitializeComponent();
			ViewActivating += new EventHandler(LCDButtonCustomizationView_ViewActivating);
		}

		/// <summary>
		/// The view model must be set before activation. If ViewModel is not an
		/// LCDButtonCustomizationViewModel, the cast yields null and reading IsActivityMode throws.
		/// </summary>
		private void LCDButtonCustomizationView_ViewActivating(object sender, EventArgs e)
		{
			bool activityMode = (ViewModel as LCDButtonCustomizationViewModel).IsActivityMode;

			// Ravenswood and Opus share one set of templates. Gin uses the same list style but its
			// own templates. Any other family keeps the style and template from the XAML. Activity
			// mode takes the blue row template and every other case takes the orange one. A
			// missing resource key makes the "as" cast assign null.
			if (
				GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.RAVENSWOOD)
				||
				GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.OPUS)
				)
			{
				favListBox.Style = this.Resources["local_Ravenswood_FavoritesListBox_Style"] as Style;

				if (activityMode)
				{
					favListBox.ItemTemplate = this.Resources["Ravenswood_BlueListBox_ItemTemplate_DataTemplate"] as DataTemplate;
				}
				else
				{
					favListBox.ItemTemplate = (this.Resources["Ravenswood_OrangeListBox_ItemTemplate_DataTemplate"] as DataTemplate);
				}
			}
			else if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.GIN))
			{
				favListBox.Style = this.Resources["local_Ravenswood_FavoritesListBox_Style"] as Style;

				if (activityMode)
				{
					favListBox.ItemTemplate = this.Resources["Gin_BlueListBox_ItemTemplate_DataTemplate"] as DataTemplate;
				}
				else
				{
					favListBox.ItemTemplate = (this.Resources["Gin_OrangeListBox_ItemTemplate_DataTemplate"] as DataTemplate);
				}
			}
			
		}
		#endregion Construction

		/// <summary>
		/// Returns null when ViewModel is some other type, so each handler below would then throw a
		/// NullReferenceException.
		/// </summary>
		private LCDButtonCustomizationViewModel LCDButtonCustomizationViewModel
		{
			get { return ViewModel as LCDButtonCustomizationViewModel; }
		}

		/// <summary>
		/// The row picked is the one whose label the label box edits.
		/// </summary>
		private void favListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			LCDButtonCustomizationViewModel.SelectionChanged();
		}

		private void AddButton_Click(object sender, RoutedEventArgs e)
		{
			LCDButtonCustomizationViewModel.AddButton_Click();
		}

		private void RestoreDefaultButton_Click(object sender, RoutedEventArgs e)
		{
			LCDButtonCustomizationViewModel.HandleRestoreDefaultAction();
		}

		private void SaveButton_Click(object sender, RoutedEventArgs e)
		{
			LCDButtonCustomizationViewModel.HandleSaveClicked();
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			LCDButtonCustomizationViewModel.HandleCancelAction();
		}
	}
}
