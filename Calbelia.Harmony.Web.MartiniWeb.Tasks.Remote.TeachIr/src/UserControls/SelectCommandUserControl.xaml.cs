/*
 * Lists commands to choose for learning, using the select-command model taken from the resource
 * locator as both ViewModel and DataContext. The model is initialized on Loaded. The select-all
 * and select-none buttons set every command's selection through the model. Each checkbox click
 * asks the model to re-evaluate the next button's state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;
using Calbelia.Harmony.Web.Data.Web;
using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls
{
	public partial class SelectCommandUserControl : GuidedContentUserControl
	{
		public SelectCommandUserControl()
		{
			InitializeComponent();
			this.Loaded += View_Loaded;
			Setup();
		}
		protected void IntializeProgrammaticComponent()
		{
		}

		private void Setup()
		{
			
			// The locator is read from resources that InitializeComponent filled, so Setup must
			// run after it.
			if (this.Resources != null)
			{
				this.Loaded += View_Loaded;

				TaskServiceLocator serviceLocator = this.Resources["serviceLocator"] as TaskServiceLocator;
				ViewModel = serviceLocator.SelectCommandUserControlModel;
				this.DataContext = ViewModel;
			}
		}

		private void View_Loaded(object sender, RoutedEventArgs e)
		{
			// Initialization waits for Loaded, after the constructor has set the model.
			SelectCommandUserControlModel.Initialize();
		}

		private void ChangeLanguageCommandIsCheckedStatus(ObservableCollection<CommandToLearn> languageCommands, bool? isSelected)
		{
			foreach (CommandToLearn command in languageCommands)
			{
				command.IsSelected = isSelected.HasValue ? isSelected.Value : false; 
			}
		}

		/// <summary>
		/// The cast gives null when ViewModel is not a SelectCommandUserControlModel.
		/// </summary>
		SelectCommandUserControlModel SelectCommandUserControlModel
		{
			get
			{
				return ViewModel as SelectCommandUserControlModel;
			}
		}

		private void SelectAllButton_Click(object sender, RoutedEventArgs e)
		{
			SelectCommandUserControlModel.ChangeSelectionStatusForAllCommands(true);
		}

		private void SelectNoneButton_Click(object sender, RoutedEventArgs e)
		{
			SelectCommandUserControlModel.ChangeSelectionStatusForAllCommands(false);
		}

		private void CheckBox_Click(object sender, RoutedEventArgs e)
		{
			// A single checkbox changes the selection, so the next button's state is checked again
			// after every click.
			SelectCommandUserControlModel.DetermineNextButtonState();
		}
	}
}
