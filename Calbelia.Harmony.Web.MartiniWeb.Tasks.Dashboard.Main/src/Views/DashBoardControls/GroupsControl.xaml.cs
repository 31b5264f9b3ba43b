using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls
{
    /// <summary>
    /// This class represents a dashboards groups control which list of groups and its contents.
    /// </summary>
    public partial class GroupsControl : StatefulUserControl, Contracts.IDashBoardControl
    {
        #region InitializingComponent
        /// <summary>
        /// Constructor
        /// </summary>
        public GroupsControl()
        {
            InitializeComponent();
            // Attaching happens here, after InitializeComponent, and again in Activate. If ViewModel
            // is still null at this point, no column handler is attached until Activate runs.
            AttachEvents();
        }
        #endregion

        #region Actions
        /// <summary>
        /// This method is called when click event occurs.
        /// </summary>
        /// <param name="sender">Object parameter.</param>
        /// <param name="e">Click event arguments parameter.</param>
        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            // This opens the same contact-us page as the ButtonsGuideControl help link.
            LinkLauncher.LaunchContactUsPage(true);
        }

        /// <summary>
        /// This method is called when the troubleshoot link is clicked.
        /// </summary>
        /// <param name="sender">Object parameter.</param>
        /// <param name="e">Click event arguments parameter.</param>
        private void TroubleShootLink_Click(object sender, RoutedEventArgs e)
        {
            // This sends the same NavigateRecovery request as ButtonsGuideControl.
            Messenger.Publish(new WFMNavigationRequest("NavigateRecovery"));
        }

        /// <summary>
        /// Performs activation tasks when the control's visibility is changed by the dashboard view
        /// </summary>
        /// <param name="interactionState">Current interaction state of dashboard</param>
        public void Activate(Library.WFM.Core.State.IState interactionState)
        {
            AttachEvents();
        }

        /// <summary>
        /// Attach the methods events
        /// </summary>
        private void AttachEvents()
        {
            // Removing before adding keeps at most one subscription if this runs again. A new
            // delegate still removes the old one because delegates compare by target and method.
            if (ViewModel != null)
            {
                (ViewModel as GroupsControlViewModel).ColumnVisibilityEvent -= new EventHandler(ColumnVisibilityChange);
                (ViewModel as GroupsControlViewModel).ColumnVisibilityEvent += new EventHandler(ColumnVisibilityChange);
            }
        }

        /// <summary>
        /// Performs de-activation tasks when the control's visibility is changed by the dashboard view.
        /// Control is no longer visible or needs to be shutdown
        /// </summary>
        public void Deactivate()
        {
            // Detaching stops the view model's event from calling this control after it is hidden
            // or shut down.
            if (ViewModel != null)
            {
                ((GroupsControlViewModel)ViewModel).ColumnVisibilityEvent -= new EventHandler(ColumnVisibilityChange);
            }
        }

        /// <summary>
        /// Changes the column visibility
        /// </summary>
        /// <param name="value">object value</param>
        /// <param name="e">EventArguments value</param>
        private void ColumnVisibilityChange(object value, EventArgs e)
        {
            // The sender slot carries the visibility flag as a boxed bool rather than the view
            // model. Any other value is ignored.
            if (value is bool)
            {
                // Only the first grid column is toggled. When collapsed, it takes no width.
                GrdGroupList.Columns[0].Visibility = (((bool)value) == true) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        #endregion

        /// <summary>
        /// Implements the MouseLeftButton Click event for the AddGroupLink.
        /// </summary>
        /// <param name="sender">Object parameter.</param>
        /// <param name="e">Mouse event arguments parameter.</param>
        private void AddGroupLink_Click(object sender, MouseButtonEventArgs e)
        {
            // Opacity below 1 marks the add link as disabled, so clicks on a faded link do
            // nothing.
            if (sender is StackPanel && (sender as StackPanel).Opacity >= 1)
            {
                ((GroupsControlViewModel)ViewModel).HandleAddGroup();
            }
        }

        private void ViewGroupLink_Click(object sender, RoutedEventArgs e)
        {
            ((GroupsControlViewModel)ViewModel).HandleViewGroup();
        }

        private void EditGroupLink_Click(object sender, RoutedEventArgs e)
        {
            ((GroupsControlViewModel)ViewModel).HandleEditGroup();
        }

        private void DeleteGroupLink_Click(object sender, RoutedEventArgs e)
        {
            ((GroupsControlViewModel)ViewModel).HandleDeleteGroup();
        }

        private void DeleteGroupYesButton_Click(object sender, RoutedEventArgs e)
        {
            ((GroupsControlViewModel)ViewModel).HandleDeleteGroupYesClick();
        }

        private void DeleteGroupNoButton_Click(object sender, RoutedEventArgs e)
        {
            ((GroupsControlViewModel)ViewModel).HandleDeleteGroupNoClick();
        }

        private void AddEditDoneButton_Click(object sender, RoutedEventArgs e)
        {
            ((GroupsControlViewModel)ViewModel).HandleAddEditDoneClick();
        }

        private void AddEditViewCancelButton_Click(object sender, RoutedEventArgs e)
        {
            ((GroupsControlViewModel)ViewModel).HandleCancelAddEditViewClick();
        }

        /// <summary>
        /// Implements the Click event for the SelectCheckBox.
        /// </summary>
        /// <param name="sender">Object parameter.</param>
        /// <param name="e">Argument for the Click event.</param>
        private void SelectCheckBox_Click(object sender, RoutedEventArgs e)
        {
            ((GroupsControlViewModel)ViewModel).RefreshDoneButton();
        }
    }
}
