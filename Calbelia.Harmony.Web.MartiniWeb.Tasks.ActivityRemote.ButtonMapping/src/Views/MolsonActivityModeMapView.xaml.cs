/*
 * Code-behind for a view that loads its XAML layout when constructed and binds the named grids,
 * panel border, confirmation popup and yes/no buttons to fields.
 */
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
	public class MolsonActivityModeMapView : View
	{
		internal Grid LayoutRoot;
		internal PanelBorderControl panelBorderControl;
		internal Grid PanelContent_LayoutRoot;
		internal PopupConfirmationControl ActivityMappingConfirmation;
		internal Button NoButton;
		internal Button YesButton;
		/// <summary>
		/// Guards InitializeComponent so repeated calls return without reloading the XAML or
		/// repeating the name lookups.
		/// </summary>
		private bool _contentLoaded;

		/// <summary>
		/// Initializes a new instance of the <see cref="MolsonActivityModeMapView" /> class.
		/// </summary>
		public MolsonActivityModeMapView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			Application.LoadComponent(this, new System.Uri("/Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;component/Views/MolsonActivityModeMapView.xaml", System.UriKind.Relative));
			LayoutRoot = (Grid)FindName("LayoutRoot");
			panelBorderControl = (PanelBorderControl)FindName("panelBorderControl");
			PanelContent_LayoutRoot = (Grid)FindName("PanelContent_LayoutRoot");
			ActivityMappingConfirmation = (PopupConfirmationControl)FindName("ActivityMappingConfirmation");
			NoButton = (Button)FindName("NoButton");
			YesButton = (Button)FindName("YesButton");
		}
	}
}
