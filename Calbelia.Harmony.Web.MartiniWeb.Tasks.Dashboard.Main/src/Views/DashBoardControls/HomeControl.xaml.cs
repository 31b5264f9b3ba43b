namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Controls.Primitives;
    using System.ComponentModel;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
    using Calbelia.Harmony.Web.MartiniWeb.Engine;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Contracts;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
    using Calbelia.Harmony.Web.Library.WFM.Core.State;
    using Calbelia.Harmony.Web.Library.WFM.Core;

    public partial class HomeControl : StatefulUserControl, INotifyPropertyChanged, IDashBoardControl
    {
        #region Constructor Definition(s)

        /// <summary>
        /// Constructor.
        /// </summary>
        public HomeControl()
        {
            // Must stay first: it loads HomeControl.xaml, creating the named hyperlinks and
            // hooking their Click events to the handlers below.
            InitializeComponent();
        }

        #endregion Constructor Definition(s)

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Event handler registered for property changed event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed event on the dependent object.
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied first, so a handler removed between the null check and the
            // call cannot leave a null to invoke.
            PropertyChangedEventHandler eventHandlerCopy = this.PropertyChanged;
            if (eventHandlerCopy != null)
            {
                eventHandlerCopy(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Implementation of INotifyPropertyChanged

        #region Implementation of IDashBoardControl

        /// <summary>
        /// Interface implemented to enable the tab controller to handle lifecycle events
        /// </summary>
        /// <param name="state"></param>
        public void Activate(IState state)
        {            
        }

        /// <summary>
        /// Interface implemented to enable the tab controller to handle lifecycle events
        /// </summary>
        public void Deactivate()
        {            
        }

        #endregion Implementation of IDashBoardControl
                
        /// <summary>
        /// The event handler for when Manage Remote has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void ButtonCustomizationHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // Tab switches go out through the messenger as a DashBoardTabNavigationRequest; this
            // control never changes tabs itself.
            Messenger.Publish<DashBoardTabNavigationRequest>(new DashBoardTabNavigationRequest(DashboardTabName.Buttons));
        }
                
        /// <summary>
        /// The event handler for when Manage devices has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManageDeviceHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before the request is published, so anything reading it while
            // handling the navigation already sees true.
            GlobalState.SetValue<bool>("martiniWeb/CheckDeviceTabClickedorNot", true);
            Messenger.Publish<DashBoardTabNavigationRequest>(new DashBoardTabNavigationRequest(DashboardTabName.Device));
        }

        /// <summary>
        /// The event handler for when Manage activities has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManageActivitiesHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish<DashBoardTabNavigationRequest>(new DashBoardTabNavigationRequest(DashboardTabName.Activity));

        }

        private void FavouriteChannelsHyperlinkButton_Click(object sender, RoutedEventArgs e)
        { 
            Messenger.Publish<DashBoardTabNavigationRequest>(new DashBoardTabNavigationRequest(DashboardTabName.Favorites));
        }

        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            LinkLauncher.LaunchContactUsPage(true);
        }

        private void SettingsHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish<DashBoardTabNavigationRequest>(new DashBoardTabNavigationRequest(DashboardTabName.Settings));
        }

        private void DisplayOptionslink_Click(object sender, RoutedEventArgs e)
        {
            // This handler and the next publish a WFMNavigationRequest rather than a tab request;
            // the string names the navigation target.
            Messenger.Publish<WFMNavigationRequest>(new WFMNavigationRequest("displayoptions"));
        }

        private void TroubleShootLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish<WFMNavigationRequest>(new WFMNavigationRequest("NavigateRecovery"));
        }

        private void ManualLink_Click(object sender, RoutedEventArgs e)
        {
            LinkLauncher.LaunchDefaultUserManual();
        }

        private void AddARemoteButton_Click(object sender, RoutedEventArgs e)
        {
            ((ViewModels.HomeControlViewModel)this.ViewModel).AddARemoteButton_Click();
        }
    }
}
