/*
 * The dashboard view shows one tab control at a time inside Dashboard_ContentControl. The tab is
 * picked from MenuItemsListBox, from a DashBoardTabNavigationRequest that sets the list box
 * selection, or from a SwitchButtonsControlMessage that switches directly. Selection changes go
 * through SwitchDashBoardControl, which creates the control type named by the item's Uri through
 * reflection. For "ButtonsControl" it can first load the current remote's product asynchronously
 * and finish the switch in GetProductCompleted. A state carried by a tab navigation request waits
 * in m_TabNavigationState until the next completed switch passes it to the new control, and the UI
 * stays suspended from the start of a switch until the content control's transition completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Constants;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Contracts;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.Messages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views
{
    /// <summary>
    /// Represents the view for Dashboard.
    /// </summary>
    public partial class DashBoardView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Views.View
    {
        /// <summary>
        /// Holds the state from the last tab navigation request until a switch hands it to the new
        /// control's Activate and clears it. A synchronous switch clears it at once; the
        /// asynchronous ButtonsControl path clears it only when the product load succeeds.
        /// </summary>
        private IState m_TabNavigationState = null;
        /// <summary>
        /// Holds the name of the tab last switched to. Reselecting that same tab leaves the current
        /// control in place, and the value is used to restore the selection when the list box loses
        /// its selected item. It becomes null when the list is emptied.
        /// </summary>
        private DashboardTabName? previouslySelectedItem = null;
        private Dictionary<string, IDashBoardControl> m_MenuControls = new Dictionary<string, IDashBoardControl>();

        public DashBoardView()
            : base()
        {
            // Must run first, because the handlers attached below use elements that
            // InitializeComponent creates from the XAML.
            InitializeComponent();

            // The view starts in the "None" visual state; Loaded moves it to "DefaultState" and
            // Unloaded moves it back.
            VisualStateManager.GoToState(this, "None", true);

            this.Loaded += new RoutedEventHandler(DashBoardView_Loaded);
            this.Unloaded += new RoutedEventHandler(DashBoardView_Unloaded);

            // Subscribe to specific messages
            Messenger.Subscribe<WFMNavigationRequest>(HandleWFMNavigationRequest);
            // Activate removes these three handlers before it adds them again, and Activate(false)
            // leaves them removed.
            Messenger.Subscribe<DashBoardTabNavigationRequest>(HandleDashboardTabNavigationRequest);
            Messenger.Subscribe<SwitchButtonsControlMessage>(HandleSwitchButtonsControlMessage);

            // This ends the UI suspension that SwitchDashBoardControl(item, state) starts.
            Dashboard_ContentControl.TransitionCompleted += new RoutedEventHandler(Dashboard_ContentControl_TransitionCompleted);
            remoteToolbarUserControl.SyncClicked += new EventHandler(RemoteToolbar_RemoteSync_Click);

            RemoteBlockedWarningPopup.OnPopupStatusChanged += new EventHandler(RemoteBlockedWarningPopup_OnPopupStatusChanged);

            // If no view model exists at construction, the busy animation handler is not attached.
            if (ViewModel != null)
            {
                (ViewModel as ViewModels.DashBoardViewModel).BusyAnimationEvent += new EventHandler(DashBoradView_BusyAnimationEvent);
            }
        }

        #region Remote warning Popup
        /// <summary>
        /// set the remote popup status 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoteBlockedWarningPopup_OnPopupStatusChanged(object sender, EventArgs e)
        {
            (ViewModel as ViewModels.DashBoardViewModel).IsRemoteWarningPopupOpen = (sender as Library.Common.Controls.UserControls.RemoteWarningPopup.RemoteWarningPopup).IsPopupOpen;
        }
        #endregion

        private void DashBoardView_Unloaded(object sender, RoutedEventArgs e)
        {
            VisualStateManager.GoToState(this, "None", true);
        }

        private void DashBoardView_Loaded(object sender, RoutedEventArgs e)
        {
           VisualStateManager.GoToState(this, "DefaultState", true);
        }

        /// <summary>
        /// This is used to refresh the content in Dashboard when an activity is added/renamed/modified.
        /// </summary>
        public void refreshDashboardContent()
        {
            // Content that is not an IDashBoardControl, including empty content, leaves this
            // method with nothing to do.
            IDashBoardControl dashboardControl = Dashboard_ContentControl.Content as IDashBoardControl;
            if (dashboardControl != null)
            {
                // The old control is deactivated before a fresh instance of the same type replaces
                // it. The new instance is activated with a null state, so it opens in its default
                // state rather than in any state the old one held.
                dashboardControl.Deactivate();
                IDashBoardControl newDashboardControl = Activator.CreateInstance(dashboardControl.GetType()) as IDashBoardControl;
                Dashboard_ContentControl.Content = newDashboardControl;
                newDashboardControl.Activate(null);
                // Refresh network success message.
                (remoteToolbarUserControl.ViewModel as RemoteToolbarUserControlModel).InitialiseResources();
            }
        }

        /// <summary>
        /// The view hears the dashboard's messages while it shows; a view left behind (each return
        /// to the dashboard makes a new one) no longer navigates them, and its tab's control is
        /// deactivated, as a tab switch does, so it no longer answers them with its own selection.
        /// </summary>
        public override void Activate(bool activate)
        {
            // Removing the handlers first means a repeated Activate(true) leaves only one
            // registration of each handler.
            Messenger.Unsubscribe<WFMNavigationRequest>(HandleWFMNavigationRequest);
            Messenger.Unsubscribe<DashBoardTabNavigationRequest>(HandleDashboardTabNavigationRequest);
            Messenger.Unsubscribe<SwitchButtonsControlMessage>(HandleSwitchButtonsControlMessage);
            if (activate)
            {
                Messenger.Subscribe<WFMNavigationRequest>(HandleWFMNavigationRequest);
                Messenger.Subscribe<DashBoardTabNavigationRequest>(HandleDashboardTabNavigationRequest);
                Messenger.Subscribe<SwitchButtonsControlMessage>(HandleSwitchButtonsControlMessage);
                // Refresh network success message.
                (remoteToolbarUserControl.ViewModel as RemoteToolbarUserControlModel).InitialiseResources();
            }
            else if (Dashboard_ContentControl.Content is IDashBoardControl dashboardControl)
            {
                // A view being deactivated also deactivates its current tab control, in the same
                // way a tab switch does.
                dashboardControl.Deactivate();
            }
            base.Activate(activate);
        }

        #region Remote Sync
        void RemoteToolbar_RemoteSync_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while the view model reports that the view is not open.
            var viewModel = ViewModel as ViewModels.DashBoardViewModel;
            if (!viewModel.IsViewOpen) return;
            viewModel.HandleSyncClick(true);
        }

        /// <summary>
        /// Account menu item click event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dashboard_AccountClick(object sender, RoutedEventArgs e)
        {
            if (!(ViewModel as ViewModels.DashBoardViewModel).IsViewOpen) return;

            // While an installer authorization response is present, the account click does
            // nothing.
            if(GlobalState.InstallerAuthorizeResponse != null)
                return;

            else if (GlobalState.LIPSignInResponse != null)
            {
                // A LIP sign-in response leads to the destination that the navigation controller
                // resolves for "myAccount". Without that response, the user goes to password
                // authentication.
                Navigate(ViewModel.NavigationController.ResolveNavigation(ViewModel, "myAccount"));
            }
            else //redirect to password authentication view
            {
                Navigate("PasswordAuth");
            }
        }

        private void Dashboard_SupportClick(object sender, RoutedEventArgs e)
        {
            if (!(ViewModel as ViewModels.DashBoardViewModel).IsViewOpen) return;
            // Pro customers are taken to the in-app "customerSupport" view; everyone else gets the
            // support page launched through LinkLauncher.
            if (GlobalState.IsProCustomer())
            {
                Navigate("customerSupport");
                
            }
            else
            {
                LinkLauncher.LaunchSupportPage(true);
            }
        }
        #endregion

        #region Handling MenuItems ListBox SelectionChanged Event
        private void MenuItemsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // A non-empty list switches to the selected tab. An empty list tears down the current
            // control.
            if (MenuItemsListBox.Items.Count > 0)
            {
                if (MenuItemsListBox.SelectedItem == null)
                {
                    // The selection can be cleared while items remain. Setting the selection here
                    // raises SelectionChanged again, and that nested call performs the switch and
                    // updates previouslySelectedItem. When control returns here, the item read
                    // below has the same name, so no second switch happens.
                    DeterminDashBoardMenuItem();
                }

                var item = (DashboardMenuItem)MenuItemsListBox.SelectedItem;
                // The tab name is compared in lower case, so "Device" and "DEVICE" both record
                // that the device tab was clicked.
                if (item.Name.ToString().ToLower().Equals("device"))
                {
                    GlobalState.SetValue("martiniWeb/CheckDeviceTabClickedorNot", true);
                }

                // Only items with an ImageUri get the selected image. Selecting any other item
                // resets the item whose RowHeight is "116" back to the normal image. These image
                // changes happen even when the same tab is reselected.
                if (item.ImageUri != null)
                {
                    item.ImageUri = "/Web.MartiniWeb.Tasks.Dashboard.Main;Component/Assets/Images/UpgradeSelected.png";
                }
                else
                {
                    //find the item with the upgrade row height
                    var previousItem = ((DashBoardViewModel)ViewModel).MenuItems.FirstOrDefault(x => x.RowHeight.Equals("116"));
                    if(previousItem != null)
                    previousItem.ImageUri = "/Web.MartiniWeb.Tasks.Dashboard.Main;Component/Assets/Images/UpgradeNormal.png";
                }

                // Selecting the tab that is already shown does not rebuild its control, so that
                // control keeps its current state.
                if (!previouslySelectedItem.HasValue || 
                    (previouslySelectedItem.HasValue && item.Name != previouslySelectedItem.Value))
                {
                    previouslySelectedItem = item.Name;

                    SwitchDashBoardControl(item);
                }
            }
            else
            {
                // Forgetting the last tab means the next populated list starts at index 0, through
                // SelectDefaultDashBoardMenuItem.
                previouslySelectedItem = null;
                IDashBoardControl dashboardControl = Dashboard_ContentControl.Content as IDashBoardControl;
                if (dashboardControl != null)
                {
                    dashboardControl.Deactivate();
                }
                Dashboard_ContentControl.Content = null;
            }
        }
        #endregion

        #region HandleMessages
        public void HandleSwitchButtonsControlMessage(SwitchButtonsControlMessage switchButtonsControlMessage)
        {
            // A null message is ignored, and modes without a case below also do nothing.
            if (switchButtonsControlMessage == null) return;

            switch (switchButtonsControlMessage.ButtonControlSwitchMode)
            {
                case ButtonControlSwitchMode.ButtonsGuide:
                    // This switches the content directly. It does not change the list box
                    // selection or previouslySelectedItem.
                    SwitchDashBoardControl(new DashboardMenuItem("ButtonsGuideControl"));
                    break;
                case ButtonControlSwitchMode.RemoteSpecificButtons:
                  // The remote is set before the switch so the ButtonsControl branch can load its
                  // product. If that branch's conditions fail, the synchronous switch clears
                  // CurrentRemote again before the control is activated.
                  GlobalState.CurrentRemote= switchButtonsControlMessage.SwitchToRemote;
                  SwitchDashBoardControl(new DashboardMenuItem("ButtonsControl"));
                  break;
            }
        }

        /// <summary>
        /// Action to perform when receiving a WFM navigation request through Messenger
        /// </summary>
        /// <param name="navRequest"></param>
        public void HandleWFMNavigationRequest(WFMNavigationRequest navRequest)
        {
            // The busy indicator is shown here but is not hidden by this handler.
            UIStateHelper.ShowBusy();
            Navigate(navRequest.Condition, navRequest.State);
        }
        

        public void HandleDashboardTabNavigationRequest(DashBoardTabNavigationRequest navRequest)
        {
            if (navRequest.DashboardMenuItem != null)
            {
                // The state is stored before the availability check. The selection change below
                // triggers the switch that consumes it.
                m_TabNavigationState = navRequest.State;
                if (!navRequest.DashboardMenuItem.IsAvailable)
                {
                    // An unavailable item throws before the selection is touched, so the shown tab
                    // stays as it is.
                    throw new Exception("Navigating to a unavailable dashboard menu item is not allowed.");
                }
                // Setting SelectedItem raises SelectionChanged, which switches only when the name
                // differs from previouslySelectedItem. If that tab is already shown, the stored
                // state waits for a later switch.
                MenuItemsListBox.SelectedItem = navRequest.DashboardMenuItem;
            }
        }
        #endregion

        #region Dashboard control resolver
        private void DeterminDashBoardMenuItem()
        {
            if (!previouslySelectedItem.HasValue)
            {
                SelectDefaultDashBoardMenuItem();
            }
            else
            {
                // The previous tab is looked up by name, because the list may now hold new item
                // objects. If no item has that name, the first item is selected instead.
                if (MenuItemsListBox.Items.Count(i => ((DashboardMenuItem)i).Name == previouslySelectedItem.Value) > 0)
                {
                    MenuItemsListBox.SelectedItem = MenuItemsListBox.Items.FirstOrDefault(i => ((DashboardMenuItem)i).Name == previouslySelectedItem.Value);
                }
                else
                {
                    SelectDefaultDashBoardMenuItem();
                }
            }
        }

        private void SelectDefaultDashBoardMenuItem()
        {
            // This is reached only when the list has at least one item, so index 0 exists.
            MenuItemsListBox.SelectedIndex = 0;  
        }
        protected IDashBoardControl GetControl(string controlName)
        {
            // Find the assembly qualified name of the type.
            var typeName = string.Concat(this.GetType().Namespace, ".DashBoardControls", ".", controlName);
            // The name is not assembly-qualified, so the control type must live in this assembly.
            // For example, "ButtonsControl" becomes
            // "Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ButtonsControl".
            Type viewType = Type.GetType(typeName);
            // A missing type throws rather than leaving the content empty.
            if (viewType == null)
                throw new Exception(string.Format("Can't find the Page with the type {0}", typeName));

            // Create a view instance and return
            var view = Activator.CreateInstance(viewType) as IDashBoardControl;
            // A type that exists but does not implement IDashBoardControl also throws. Every call
            // creates a new instance, so controls are never reused across switches.
            if (view == null)
                throw new Exception(string.Format("Can't create an instance of Page with the type {0}", typeName));

            return view;
        }


        /// <summary>
        /// Switch the UI to the dashboard control.
        /// </summary>
        /// <param name="item"></param>
        private void SwitchDashBoardControl(DashboardMenuItem item)
        {
            // When this flag is cleared, the switch is deferred to GetProductCompleted instead of
            // happening here.
            var switchFlag = true;
            if (item != null)
                if(item.Uri.Equals("ButtonsControl"))
                {
                        // The asynchronous path is used only for ButtonsControl, only when one of
                        // the two pairing flags is set, and only when a view model, a product
                        // manager and a current remote all exist.
                        if (GlobalState.IsProductSupportsMultiplePairing ||
                                    GlobalState.IsUpdatedProductWithOnePairing)
                        {
                            var viewModel = ViewModel as DashBoardViewModel;
                            if (viewModel != null &&
                                viewModel.ProductManager != null &&
                                GlobalState.CurrentRemote != null)
                            {
                                switchFlag = false;
                                UIStateHelper.ShowBusy();
                                // The item travels as the call's user state and comes back as
                                // response.UserState in GetProductCompleted.
                                viewModel.ProductManager.GetProductAsync(GlobalState.CurrentRemote.SkinId, GetProductCompleted, item);
                            }
                        }
                }

            if (switchFlag)
            {
                // Every synchronous switch clears the current remote and its product, including a
                // ButtonsControl switch whose asynchronous conditions failed.
                GlobalState.CurrentRemote = null;
                GlobalState.CurrentRemoteProduct = null;
                SwitchDashBoardControl(item, m_TabNavigationState);
                m_TabNavigationState = null;
            }
        }

        protected void GetProductCompleted(Product product, ResponseData response)
        {
            // The busy indicator is hidden whatever the outcome. On an error, a cancellation or a
            // null response, no switch happens, the current control stays, and
            // m_TabNavigationState is kept.
            UIStateHelper.HideBusy();
            if (response != null && response.Error == null && !response.Cancelled)
            {
                // The product is stored before the switch, so it is already set when the
                // ButtonsControl is created and activated.
                GlobalState.CurrentRemoteProduct = product;

                SwitchDashBoardControl(response.UserState as DashboardMenuItem, m_TabNavigationState);
                m_TabNavigationState = null;
            }
        }

        /// <summary>
        /// Switch the UI to the dashboard control.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="state"></param>
        private void SwitchDashBoardControl(DashboardMenuItem item, IState state)
        {
            // The UI stays suspended until the content control's TransitionCompleted handler
            // resumes it.
            UIStateHelper.SuspendUI(CursorState.Busy);

            // Deactivate the current dashboard control
            IDashBoardControl oldDashboardControl = Dashboard_ContentControl.Content as IDashBoardControl;
            if (oldDashboardControl != null)
            {
                // The outgoing control is deactivated before it is replaced in the content
                // control.
                oldDashboardControl.Deactivate();
            }

            // Create a new one
            IDashBoardControl newDashboardControl = GetControl(item.Uri);

            // Set the current dashboard page
            Dashboard_ContentControl.Content = newDashboardControl;

            // Let the control open the requested state
            newDashboardControl.Activate(state);
        }
        #endregion

        #region Animations
        private void Dashboard_ContentControl_TransitionCompleted(object sender, RoutedEventArgs e)
        {
            // This resumes the UI suspended by SwitchDashBoardControl once the new content has
            // finished its transition.
            UIStateHelper.ResumeUI();
        }

        #endregion

        #region Logout click event handler.
        private void Dashboard_LogoutClick(object sender, EventArgs e)
        {
            var viewModel = ViewModel as ViewModels.DashBoardViewModel;
            // Logout is ignored unless the view model reports that the view is open.
            if (!viewModel.IsViewOpen) return;
            viewModel.Logout();
        }
        #endregion

        #region EventHandlers For Hooking Rollover Images To Close_Hyperlink Buttons On Overlay Grid

        /// <summary>
        /// On mouse enter change the image source to Close_Rollover
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_Hyperlink_MouseEnter(object sender, EventArgs e)
        {
          (ViewModel as DashBoardViewModel).CrossImage = "/Web.MartiniWeb.Tasks.Dashboard.Main;Component/Assets/Images/CloseMover.png";
        }

        /// <summary>
        /// On mouse enter revert back the image source from Close_Rollover to Close_Enabled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_Hyperlink_MouseLeave(object sender, EventArgs e)
        {
          (ViewModel as DashBoardViewModel).CrossImage = "/Web.MartiniWeb.Tasks.Dashboard.Main;Component/Assets/Images/Close-Enabled.png";
        }

        /// <summary>
        /// The close link and its rollover images are all driven through the view model.
        /// </summary>
        private void Close_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as DashBoardViewModel).CloseAction();
        }

        private void CloseTempletonOverlay_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as DashBoardViewModel).CloseOverlay();
        }
        #endregion

        #region Error display popup
        /// <summary>
        /// Ok button event handle to close error display popup control and resume from busy animation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ErrorDisplayPopupControl_OkConfirmed(object sender, EventArgs e)
        {
            (ViewModel as DashBoardViewModel).IsErrorDisplayPopupOpen = false;
            // Closing the error popup also resumes the UI from its suspended state.
            UIStateHelper.ResumeUI();
        }
        #endregion


        #region BusyAnimation
        /// <summary>
        /// Hide or show busy animation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DashBoradView_BusyAnimationEvent(object sender, EventArgs e)
        {
            // The view model raises the event, and its IsPanelBlock value decides whether the
            // overlay starts or stops.
            if ((ViewModel as DashBoardViewModel).IsPanelBlock)
            {
                // Show the busy animation message and block the UI.
                BusyOverlay.Start();
            }
            else
            {
                // stop the busy animation message and unblock the UI.
                BusyOverlay.Stop();
            }

        }
        #endregion

        /// <summary>
        /// The handlers from here on only forward alert, gallery and firmware clicks to the view
        /// model.
        /// </summary>
        private void RemoteGalleryLink_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as DashBoardViewModel).HandleRemoteGalleryClick();
        }

        private void WrongTouchContinueButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as DashBoardViewModel).HandleWrongTouchConnectedAlertContinueClicked();
        }

        private void WrongTouchCancelButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as DashBoardViewModel).HandleWrongTouchConnectedAlertCancelClicked();
        }

        private void NotConnectedCancelButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as DashBoardViewModel).HandleNotConnectedAlertCancelClicked();
        }

        private void FirmwareUpgradeButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as DashBoardViewModel).HandleFirmwareUpgrade();
        }

        private void SkipFirmwareUpgradeButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as DashBoardViewModel).HandleSkipFirmwareUpgrade();
        }

        /// <summary>
        /// The clicked hyperlink's Tag is passed to the view model as a string, so the Tag must be
        /// set on each such hyperlink.
        /// </summary>
        private void HandleDiscontinuedSupportAlertExpandedContentClick(object sender, RoutedEventArgs e)
        {
            (ViewModel as DashBoardViewModel).HandleDiscontinuedSupportAlertExpandedContentClick((sender as HyperlinkButton).Tag.ToString());
        }
    }
}
