using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Contracts;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;
using System.ComponentModel;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls
{
    /// <summary>
    /// This class represents a dashboards Upgrade control.
    /// </summary>
    public partial class GenericUpgradeControl : StatefulUserControl, INotifyPropertyChanged, IDashBoardControl
    {
        /// <summary>
        /// Creates a new instance of generic upgrade control view.
        /// </summary>
        public GenericUpgradeControl()
        {
            // This control has no logic of its own. Activate and Deactivate are empty; its
            // elements hand their clicks on to the view model.
            InitializeComponent();
        }

        private GenericUpgradeControlViewModel Model => (GenericUpgradeControlViewModel)ViewModel;

        private void SoftwareUpdateButton_Click(object sender, RoutedEventArgs e) => Model.HandleClickSoftwareUpdate();

        private void AddHarmonyRemoteButton_Click(object sender, RoutedEventArgs e) => Model.HandleAddHarmonyRemote();

        private void LearnMoreHarmonyRemoteLink_Click(object sender, RoutedEventArgs e) => Model.HandleLearnMoreHarmonyRemote();

        private void AddHarmonyHubButton_Click(object sender, RoutedEventArgs e) => Model.HandleAddHarmonyHub();

        private void LearnMoreHarmonyHubLink_Click(object sender, RoutedEventArgs e) => Model.HandleLearnMoreHarmonyHub();

        private void AddHarmonySmartKeyboardButton_Click(object sender, RoutedEventArgs e) => Model.HandleAddHarmonySmartKeyboard();

        private void LearnMoreHarmonySmartKeyboardLink_Click(object sender, RoutedEventArgs e) => Model.HandleLearnMoreHarmonySmartKeyboard();

        private void HomeHubExtenderButton_Click(object sender, RoutedEventArgs e) => Model.HandleClickHomeHubExtender();

        private void LearnMoreHomeHubExtenderLink_Click(object sender, RoutedEventArgs e) => Model.HandleLearnMoreHomeHubExtender();

        #region Properties and Delegates
        /// <summary>
        /// Property change notification event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the property changed event.
        /// </summary>
        /// <param name="propertyName">Represents the property name.</param>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that an unsubscribe between the check and the
            // call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            // No event is raised when there are no subscribers.
            if (null != handler)
            {
                // The control itself is passed as sender.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion


        #region IDashBoardControl

        /// <summary>
        /// Performs activation tasks when the control's visibility is changed by the dashboard view
        /// </summary>
        /// <param name="interactionState">Current interaction state of dashboard</param>
        public void Activate(Library.WFM.Core.State.IState interactionState)
        {
        }

        /// <summary>
        /// Performs de-activation tasks when the control's visibility is changed by the dashboard view.
        /// Control is no longer visible or needs to be shutdown
        /// </summary>
        public void Deactivate()
        {
        }

        #endregion
    }
}
