/*
 * Wraps a teach-command guide and a command list bound to a learn model taken from the resource
 * locator. Subtitle, multi-command mode and learning-enabled are each pushed on to the guide, and
 * multi-command mode also goes to the model. On Loaded, the model is initialized with the guide's
 * model. Model property changes keep the list selection in step. A reset of language commands
 * calls ActionCompleted on every AsyncActionButton below this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.TeachCommand.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using System.ComponentModel;
using Calbelia.Harmony.Web.Library.Common;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls
{
	public partial class LearnIrUserControl : UserControl
	{
		
		public TeachCommandGuide TeachCommandGuideControl { get { return TeachCommandGuide; } }

		/// <summary>
		/// The change callback forwards each new SubTitle, whether set directly or by binding, to
		/// the guide's Title.
		/// </summary>
		public static readonly System.Windows.DependencyProperty SubTitleProperty = System.Windows.DependencyProperty.Register("SubTitle", typeof(string), typeof(LearnIrUserControl), new PropertyMetadata(OnSubTitleChanged));
		public string SubTitle
		{
			get { return (string)GetValue(SubTitleProperty); }
			set { SetValue(SubTitleProperty, value); }
		}

		private static void OnSubTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((LearnIrUserControl)d).UpdatedSubTitle(e.NewValue as string);
		}

		private void UpdatedSubTitle(String subTitle)
		{
			TeachCommandGuide.Title = subTitle;
		}

		private bool m_IsMultiCommandTeach = false;
		/// <summary>
		/// The setter writes the field, the model and the guide, so all three hold the same mode.
		/// It needs ViewModel, which the constructor sets.
		/// </summary>
		public bool IsMultiCommandTeach
		{
			get
			{
				return m_IsMultiCommandTeach;
			}
			set
			{
				m_IsMultiCommandTeach = value;
				ViewModel.IsMultiCommandTeach = value;
				TeachCommandGuide.IsMultiCommandTeach = value;
			}
		}
		
		
		public LearnIrUserControl()
		{
			InitializeComponent();
			Loaded += View_Loaded;

			// The locator is a resource declared in markup, so it exists only after
			// InitializeComponent. The "as" cast gives null if that key holds another type.
			TaskServiceLocator serviceLocator = this.Resources["serviceLocator"] as TaskServiceLocator;

			ViewModel = serviceLocator.LearnIrUserControlModel;
			DataContext = ViewModel;

			// The guide and the model get the same returning-user flag, so both follow the same
			// flow.
			if(CommonTeachIrHelper.IsReturningConfirmInputFlow())
			{
				TeachCommandGuide.IsReturningUserFlow	= true;
				ViewModel.IsReturningUserFlow			= true;
			}
			else
			{
				TeachCommandGuide.IsReturningUserFlow	= false;
				ViewModel.IsReturningUserFlow			= false;
			}
			
			// Removing before adding leaves at most one subscription from this instance.
			ViewModel.PropertyChanged	-= new PropertyChangedEventHandler(LearnIrUserControl_PropertyChanged);
			ViewModel.LanguageCommandsReset -= LearnIrUserControl_LanguageCommandsReset;
			
			ViewModel.PropertyChanged	+= new PropertyChangedEventHandler(LearnIrUserControl_PropertyChanged);
			ViewModel.LanguageCommandsReset += LearnIrUserControl_LanguageCommandsReset;

		}

		private void LearnIrUserControl_LanguageCommandsReset(object sender, EventArgs e)
		{
			
			foreach (FrameworkElement element in this.GetLogicalChildrenOfType(typeof(AsyncActionButton)))
			{
				(element as AsyncActionButton).ActionCompleted();
			}
		}

		private bool m_LearningEnabled = false;
		public bool LearningEnabled
		{
			get
			{
				return m_LearningEnabled;
			}
			set
			{
				m_LearningEnabled = value;
				TeachCommandGuide.LearningEnabled = value;
			}
		}

		private void View_Loaded(object sender, RoutedEventArgs e)
		{
			// The guide's model is cast to TeachCommandGuideViewModel, so a model of another type
			// reaches Initialize as null.
			ViewModel.Initialize(TeachCommandGuide.ViewModel as TeachCommandGuideViewModel);
		}

		void LearnIrUserControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The list selection follows the model only when the new command is non-null and
			// already in the list. Setting SelectedItem raises SelectionChanged, which scrolls to
			// the item.
			if (e.PropertyName.Equals("SelectedLanguageCommand") && ViewModel.SelectedLanguageCommand != null && this.CommandsListBox.Items.Contains(ViewModel.SelectedLanguageCommand))
			{
				CommandsListBox.SelectedItem = ViewModel.SelectedLanguageCommand;
			}
		}

		private void CommandsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Scrolling is queued on the dispatcher, so it runs after the selection change has
			// been handled.
			Dispatcher.BeginInvoke(() => CommandsListBox.ScrollIntoView(CommandsListBox.SelectedItem));
		}

		/// <summary>
		/// Each storyboard is looked up by key in the image's own resources and started when that
		/// image loads.
		/// </summary>
		private void image_Loaded(object sender, RoutedEventArgs e)
		{
			(((sender as Image).Resources)["Storyboard_IconRotate"] as Storyboard).Begin();
		}

		private void ConfirmIR_Arrow_Loaded(object sender, RoutedEventArgs e)
		{
			(((sender as Image).Resources)["Storyboard_ArrowBlinking"] as Storyboard).Begin();
		}

		private LearnIrUserControlModel m_ViewModel;
		
		/// <summary>
		/// The setter ignores an equal value and raises no change notification. DataContext is not
		/// updated here.
		/// </summary>
		public LearnIrUserControlModel ViewModel
		{
			get
			{
				return m_ViewModel;
			}
			set
			{
				if (m_ViewModel != value)
				{
					m_ViewModel = value;
				}
			}
		}

		/// <summary>
		/// Each AsyncActionButton is marked completed as soon as it loads.
		/// </summary>
		private void AsyncActionButton_Loaded(object sender, RoutedEventArgs e)
		{
			(sender as AsyncActionButton).ActionCompleted();
		}
	}
}
