/*
 * Code-behind for the slide-out keypad customization view, where commands are dragged from a list
 * onto keypad keys. One C1DragDropManager is created in the constructor and handed to both the
 * command list and the keypad control, so they take part in the same drag-and-drop. The
 * constructor puts the command list into CommandList. On Loaded, the keypad control is built into
 * RemoteScrollViewer before the view model's Initialize runs. When a command lands on a key, the
 * keypad raises ButtonActionAssigned, and the view passes the key and command to
 * ModifyKeypadButtonAssignment. Clicking an image opens a help video.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using C1.Silverlight;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls;
using Calbelia.Harmony.Web.Library.ButtonMappingUtils.Interfaces;
using System.Windows.Interactivity;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.UserControls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;



namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
	/// <summary>
	/// Keypad customization view
	/// </summary>
	public partial class SlideOutKeypadCustomizationView : View
	{
		/// <summary>
		/// Created once per view and shared by every drag source and drop target below.
		/// </summary>
		private C1DragDropManager m_DragDropManager;
		private ButtonCommandsUserControl m_ButtonCommandsUserControl;
		
		//Constructor
		public SlideOutKeypadCustomizationView()
		{
			// Required to initialize variables
			InitializeComponent();

			m_DragDropManager = new C1.Silverlight.C1DragDropManager();
			
			// create a command list for use by the individual drop targets
			m_ButtonCommandsUserControl = new ButtonCommandsUserControl( m_DragDropManager );
						
			m_ButtonCommandsUserControl.ButtonCommandsModel.IsApplyFilterForHIDCommands = true;

			// stick it in our application layout				
			if ( CommandList != null )
			{				
				// If CommandList is null, the command list is still built but never appears in the
				// layout.
				CommandList.Child = m_ButtonCommandsUserControl;
			}
			//Subscribe to Event loaded
			this.Loaded += new System.Windows.RoutedEventHandler(SlideOutKeypadCustomizationView_Loaded);

		}

		/// <summary>
		/// the creation function for the hosted carin control
		/// </summary>		
		void SlideOutKeypadCustomizationView_Loaded(object sender, RoutedEventArgs e)
		{
			// Loaded can fire again whenever the view re-enters the visual tree. Each time, a new
			// keypad control replaces the old content and Initialize runs again, always after the
			// keypad exists.
			CreateAndSetupRavenswoodControl();
			(ViewModel as Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels.SlideOutKeypadCustomizationViewModel).Initialize();
		}

		
		protected UserControl CreateAndSetupRavenswoodControl()
		{
				IRavenswoodUserControl ravenswoodControl = CreateRavenswoodUserControl();
				RemoteScrollViewer.Content = ravenswoodControl;
				
				// The "as" cast returns null if the keypad control is not a UserControl.
				return ravenswoodControl as UserControl;
		}

		protected IRavenswoodUserControl CreateRavenswoodUserControl()
		{
			RavenswoodKeypadCustomizationUserControl uc = new RavenswoodKeypadCustomizationUserControl( m_DragDropManager );
        
			//hook up our event handlers
			(uc as RavenswoodKeypadCustomizationUserControl).ButtonActionAssigned += new EventHandler<EventArgs<KeypadButton, LanguageCommand>>(SlideOutKeypadCustomizationView_ButtonActionAssigned);
            				
			return uc;
        
		}

		/// <summary>
		/// e.Value is the keypad key and e.Value2 is the command dropped on it.
		/// </summary>
		void SlideOutKeypadCustomizationView_ButtonActionAssigned(object sender, EventArgs<KeypadButton, LanguageCommand> e)
		{
			//pass it along to the model to complete the end-to-end
			(ViewModel as Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels.SlideOutKeypadCustomizationViewModel).ModifyKeypadButtonAssignment( e.Value, e.Value2 );
		}
		

		#region Video

		private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			PlayVideo();
		}

		private void PlayVideo()
		{
			// The video address comes from the view's resource class.
			MartiniWeb.Common.Utils.LinkLauncher.LaunchVideoAsset(
				Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources.SlideOutKeypadCustomizationView.ButtonCustomizationVideoUrl);
		}
		#endregion

	}
}
