using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
using System.Windows.Data;
using C1.Silverlight;
using System.Windows.Interactivity;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Core.Controls;
using System.Windows.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
	public partial class ActivityModeMapView : View
	{

		public ActivityModeMapView()
		{
			//The challenge with these Silverlight infrastructures is that 
			// every "View" in these task-based applications *IS* a
			// Silverlight control. At the beginning of every Silverlight 
			// control there is a place-holder for running the InitializeComponent()
			// function. This is call responsibly parses the xaml from our xap file
			// and sets up our controls in the UI.
			//
			// PROBLEM: The page needs to pull data from the View's ViewModel. Now,
			// the first time a View is instantiated, everything is firing in the correct
			// order. Meaning our ViewModel property on this class has already been set. So, 
			// say for example, everytime we reload this task *BUT* we want the Silverlight
			// layer to retain its state. When this happens, we move our control from our 
			// content layout into our body area and fire the loaded event which shows the 
			// view again and completely *SKIPS* the construction events. What this means 
			// is that every property setter is responsible for firing the property changed
			// event to inform the WinRom that the UI is ready to update.
			//
			//REMEMBER: Markup extensions run when the binding is being InitializeComponent()

			//This will get around the issue where the WinRom is setting the book-title
			//*BEFORE* the control has even called the InitializeComponent() and it has
			//had an opportunity to wire-up the Markup extension
			InitializeComponent();
			// This must follow InitializeComponent, which creates panelBorderControl. It runs only
			// during construction, so a view that is shown again without being rebuilt keeps the
			// header chosen when it was created.
			UpdateStepNameInReturUserFlow();
		}

		protected void CreateAndSetupEmulator()
		{
			
		}

		private void ActivityModeMapView_Loaded(object sender, RoutedEventArgs e)
		{
			
		}

		/// <summary>
		/// Save keeps the activities picked for the mode buttons; Cancel leaves them as they were.
		/// </summary>
		private void Save_Click(object sender, RoutedEventArgs e)
		{
			((ActivityModeMapViewModel)ViewModel).HandleSaveClick();
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			((ActivityModeMapViewModel)ViewModel).HandleCancelClick();
		}

		/// <summary>
		/// The header is rebound only outside the guided flow. In the guided flow, the header text
		/// from XAML stays.
		/// </summary>
		private void UpdateStepNameInReturUserFlow()
		{
			if (GlobalState.GetValue<bool>("/martiniWeb/isGuided") == false)
			{
				Binding bind = new Binding("WelcomeText");
				// A new resources instance serves as the source, and its WelcomeText property
				// becomes the header text.
				bind.Source = new Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.ActivityModeMapView();
				// This replaces any header value or binding set in XAML for this control.
				panelBorderControl.SetBinding(PanelBorderControl.HeaderTextProperty, bind);
			}
		}
	}
}
