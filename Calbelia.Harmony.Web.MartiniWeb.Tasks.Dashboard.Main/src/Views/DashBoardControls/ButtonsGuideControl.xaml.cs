using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Contracts;
using System.ComponentModel;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls
{
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;

    /// <summary>
    /// This class represents a dashboards button guide control which lists remotes and its buttons list.
    /// </summary>
    public partial class ButtonsGuideControl : StatefulUserControl, INotifyPropertyChanged, IDashBoardControl
    {
        /// <summary>
        /// Creates an instance of buttons guide control view.
        /// </summary>
        public ButtonsGuideControl()
        {
            // Activate and Deactivate are empty, so showing or hiding this control on the
            // dashboard does no extra work.
            InitializeComponent();
        }

        #region Properties and Delegates
        /// <summary>
        /// Property changed event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event if needed.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local first. A subscriber removed on another thread
            // between the null check and the call then cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            // Nothing is raised when no one has subscribed.
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        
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

        /// <summary>
        /// Implements the click event for the troubleshoot link.
        /// </summary>
        private void TroubleShootLink_Click(object sender, RoutedEventArgs e)
        {
            // Troubleshooting is requested as a NavigateRecovery message rather than a direct
            // call. The handler of that request decides where to go.
            Messenger.Publish<WFMNavigationRequest>(new WFMNavigationRequest("NavigateRecovery"));
        }

        /// <summary>
        /// Implements the click event for the help link.
        /// </summary>
        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            // This uses the same contact-us call as the help link in GroupsControl.
            LinkLauncher.LaunchContactUsPage(true);
        }

        /// <summary>
        /// Callback for the remote selected.
        /// </summary>
        /// <param name="sender">A remote representation which has been selected.</param>
        /// <param name="e">Event arguments for the selection.</param>
        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The link's Tag is expected to hold its Remote. If Tag holds anything else,
            // HandleRemoteSelected receives null.
            if (sender is HyperlinkButton)
            {
                ((ButtonsGuideControlViewModel)ViewModel).HandleRemoteSelected((sender as HyperlinkButton).Tag as Remote);
            }
        }

        private void OkAddKeyboardAlertButton_Click(object sender, RoutedEventArgs e)
        {
            ((ButtonsGuideControlViewModel)ViewModel).okAddKeyboardAlertButtonClick();
        }

        /// <summary>
        /// Callback for the remote selected.
        /// </summary>
        /// <param name="sender">A remote representation which has been selected.</param>
        /// <param name="e">Event arguments for the selection.</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // This does the same as the hyperlink handler, for plain buttons. A Tag that is not a
            // Remote also arrives as null.
            if (sender is Button)
            {
                ((ButtonsGuideControlViewModel)ViewModel).HandleRemoteSelected((sender as Button).Tag as Remote);
            }
        }
    }
}
