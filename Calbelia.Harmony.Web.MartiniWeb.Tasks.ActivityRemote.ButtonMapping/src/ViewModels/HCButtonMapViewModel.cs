using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    /// View model of HCButtonMapView: the home-control buttons of the remote (the hard buttons of
    /// the surface's root button map), each mapped to a home-automation device or to a scene.
    /// </summary>
    public class HCButtonMapViewModel : ViewModel
    {
        private ObservableCollection<HardRemoteButton> m_UIHCButtons;
        private ObservableCollection<Device> m_HCScenes;
        private HardRemoteButton m_SelectedButton;

        [Inject]
        public ButtonMappingStore ButtonMappingStore { get; set; }

        /// <summary>
        /// The home-control buttons shown, one row each.
        /// </summary>
        public ObservableCollection<HardRemoteButton> UIHCButtons
        {
            get { return m_UIHCButtons; }
            set
            {
                m_UIHCButtons = value;
                RaisePropertyChanged("UIHCButtons");
            }
        }

        /// <summary>
        /// The scenes offered in the scene picker; the picked one is IsSelected.
        /// </summary>
        public ObservableCollection<Device> HCScenes
        {
            get { return m_HCScenes; }
            set
            {
                m_HCScenes = value;
                RaisePropertyChanged("HCScenes");
            }
        }

        /// <summary>
        /// The button whose scene is being picked.
        /// </summary>
        public HardRemoteButton SelectedButton
        {
            get { return m_SelectedButton; }
            set
            {
                m_SelectedButton = value;
                RaisePropertyChanged("SelectedButton");
            }
        }

        /// <summary>
        /// The scenes and the root button map's home-control buttons are read as the view comes up.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            HCScenes = GlobalState.GetScenes();
            ButtonMappingStore.GetRootButtonMapForSurface((RootButtonMap rootButtonMap, ResponseData data) =>
            {
                if (data != null && data.Error == null && !data.Cancelled && rootButtonMap != null && rootButtonMap.Buttons != null)
                {
                    UIHCButtons = new ObservableCollection<HardRemoteButton>(rootButtonMap.Buttons.OfType<HardRemoteButton>()
                        .Where(button => button.ButtonKey != null && button.ButtonKey.StartsWith("HomeControl")));
                }
                else if (data != null && data.Error != null)
                {
                    RaiseGlobalEvent(data.Error);
                }
            });
        }

        /// <summary>
        /// With a scene button, the scene picked in HCScenes becomes its program action. Without
        /// one, the device chosen in the row's drop-down (the sender) becomes the row's
        /// home-control action.
        /// </summary>
        public void HandleDeviceSelectionChanged(object sender, SelectionChangedEventArgs e, HardRemoteButton sceneButton)
        {
            if (sceneButton != null)
            {
                Device scene = HCScenes == null ? null : HCScenes.FirstOrDefault(item => item.IsSelected);
                if (scene != null)
                {
                    sceneButton.ButtonAction = new ButtonProgramAction { ProgramId = scene.Udn };
                    sceneButton.CurrentDevice = scene;
                }
                return;
            }

            var deviceSelection = sender as ComboBox;
            if (deviceSelection == null)
            {
                return;
            }

            var button = deviceSelection.DataContext as HardRemoteButton;
            var device = deviceSelection.SelectedItem as Device;
            if (button != null && device != null)
            {
                button.ButtonAction = new ButtonHomeControlAction { DeviceId = device.Udn };
                button.CurrentDevice = device;
            }
        }

        /// <summary>
        /// Tells the view to read the buttons and scenes again.
        /// </summary>
        public void RefreshUI()
        {
            RaisePropertyChanged("UIHCButtons");
            RaisePropertyChanged("HCScenes");
        }
    }
}
