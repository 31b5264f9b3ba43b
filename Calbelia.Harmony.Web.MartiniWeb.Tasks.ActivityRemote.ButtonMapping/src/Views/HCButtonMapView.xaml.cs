/*
 * Code-behind that keeps a hard-remote button grid and a scene picker dialog in step with the
 * HCButtonMapViewModel behind the view. Closing a row's combo box on the scenes entry stores that
 * row's button as SelectedButton, marks the scene it already runs and opens SceneSelectionControl.
 * The confirm and cancel handlers then pass that stored button to HandleDeviceSelectionChanged and
 * rebuild UIHCButtons. Any other combo choice is applied at once with no button. A scene icon that
 * fails to load is swapped for a fallback image.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public partial class HCButtonMapView : View
    {
        public HCButtonMapView() : base()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Relies on SelectedButton having been set by the combo box handler before the dialog
        /// opened.
        /// </summary>
        private void SceneSelected(object sender, EventArgs e)
        {
            ((HCButtonMapViewModel) ViewModel).HandleDeviceSelectionChanged(sender, null, ((HCButtonMapViewModel) ViewModel).SelectedButton);
            // The new list holds the same buttons in the same order; only the collection instance
            // changes, passing through null before the new one is assigned.
            ObservableCollection<HardRemoteButton> newButtons = new ObservableCollection<HardRemoteButton>();

            for (int i = 0; i < ((HCButtonMapViewModel)ViewModel).UIHCButtons.Count; i++)
                newButtons.Add(((HCButtonMapViewModel)ViewModel).UIHCButtons[i]);

            ((HCButtonMapViewModel)ViewModel).UIHCButtons = null;
            ((HCButtonMapViewModel)ViewModel).UIHCButtons = newButtons;
            ((HCButtonMapViewModel)ViewModel).RefreshUI();
        }

        private void SceneSelectCancelled(object sender, EventArgs e)
        {
            // Resets the flags to the button's current mapping. A scene is marked only when the
            // button's action is a ButtonProgramAction whose ProgramId equals the scene's Udn, so
            // with no button or another action type every scene ends unselected.
            foreach (Device item in ((HCButtonMapViewModel)ViewModel).HCScenes)
            {
                item.IsSelected = false;

                if (((HCButtonMapViewModel)ViewModel).SelectedButton != null && ((HCButtonMapViewModel)ViewModel).SelectedButton.ButtonAction is ButtonProgramAction && item.Udn == (((HCButtonMapViewModel)ViewModel).SelectedButton.ButtonAction as ButtonProgramAction).ProgramId)
                    item.IsSelected = true;
            }

            ((HCButtonMapViewModel)ViewModel).HandleDeviceSelectionChanged(sender, null, ((HCButtonMapViewModel)ViewModel).SelectedButton);
            ObservableCollection<HardRemoteButton> newButtons = new ObservableCollection<HardRemoteButton>();

            for (int i = 0; i < ((HCButtonMapViewModel)ViewModel).UIHCButtons.Count; i++)
                newButtons.Add(((HCButtonMapViewModel)ViewModel).UIHCButtons[i]);

            ((HCButtonMapViewModel)ViewModel).UIHCButtons = null;
            ((HCButtonMapViewModel)ViewModel).UIHCButtons = newButtons;
            ((HCButtonMapViewModel)ViewModel).RefreshUI();
        }
    
        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox deviceSelection = sender as ComboBox;

            if (deviceSelection != null && deviceSelection.SelectedItem is Device && (deviceSelection.SelectedItem as Device).Name.Equals(ButtonMapping.Resources.ActivityModeMapView.ScenesText, StringComparison.CurrentCultureIgnoreCase))
            {
                HardRemoteButton round2Button = null;

                try
                {
                    // If the parent is not a DataGridCellPresenter the cast throws and the empty
                    // catch leaves the button null, so the method returns without opening the
                    // dialog.
                    round2Button = ((C1.Silverlight.DataGrid.DataGridCellPresenter)deviceSelection.Parent).Row.DataItem as HardRemoteButton;
                }
                catch
                {

                }

                if (round2Button == null)
                    return;

                ((HCButtonMapViewModel)ViewModel).SelectedButton = round2Button;

                foreach (Device item in ((HCButtonMapViewModel)ViewModel).HCScenes)
                {
                    item.IsSelected = false;

                    if (round2Button.ButtonAction is ButtonProgramAction && item.Udn == (round2Button.ButtonAction as ButtonProgramAction).ProgramId)
                        item.IsSelected = true;
                }

                ((HCButtonMapViewModel)ViewModel).RefreshUI();
                // Opened only after the flags are set and the UI refreshed, so the dialog shows
                // the button's current scene.
                SceneSelectionControl.OpenDialog();
            }
            else
            {
                ((HCButtonMapViewModel)ViewModel).HandleDeviceSelectionChanged(sender, null, null);
                ObservableCollection<HardRemoteButton> newButtons = new ObservableCollection<HardRemoteButton>();

                for (int i = 0; i < ((HCButtonMapViewModel)ViewModel).UIHCButtons.Count; i++)
                    newButtons.Add(((HCButtonMapViewModel)ViewModel).UIHCButtons[i]);

                ((HCButtonMapViewModel)ViewModel).UIHCButtons = null;
                ((HCButtonMapViewModel)ViewModel).UIHCButtons = newButtons;
            }
        }

        private void scene_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            try
            {
                // If the sender is not an Image, or its DataContext is not a Device, d is null and
                // the resulting exception is swallowed, so the broken image is left as it is.
                Device d = ((sender as Image).DataContext as Device);
                // The file name is appended directly to the configured asset path, so that path
                // must end with a separator.
                d.DeviceIconUri = new BitmapImage(new Uri(GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "scenes_empty_icon.png"));
            }
            catch
            {
            }
        }
    }
}
