/*
 * Runs a dashboard panel where the user picks a device and sees favorite channels in the form the
 * active remote type needs. Activate refreshes the view model and subscribes three messenger
 * handlers, and Deactivate removes the same three, so the two calls must come in pairs. A selector
 * change stores the chosen device in GlobalState. For a Harmony 300 it then loads an Amr or Emea
 * favorite-channels control and asks that control's model for the device's favorites. For Molson,
 * 800 and One remotes it asks the view model to rebuild its list instead. A list-updated message
 * replaces FavoriteChannelList and, when the list holds at least one favorite, swaps in the
 * control that shows it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Contracts;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public partial class FavoritesControl : StatefulUserControl, INotifyPropertyChanged, IDashBoardControl
    {
        /// <summary>
        /// Backing field for FavoriteChannelList, which creates an empty collection here the first
        /// time it is read while the field is null.
        /// </summary>
        private ObservableCollection<SoftRemoteButton> m_FavoriteChannelList;
        public FavoritesControl()
        {
            InitializeComponent();
            // Only the Touch remote gets this 10-pixel top margin; other remotes keep the margin
            // set in markup.
            if(GlobalState.IsActiveRemoteHarmonyTouch())
            {
                FavoritesControl_MainStage.Margin = new Thickness(0, 10, 0, 0);
            }
        }

        /// <summary>
        /// Returns null when the base ViewModel is some other type; the handlers below use the
        /// result without checking it.
        /// </summary>
        public FavoritesControlViewModel FavoritesControlViewModel
        {
            get { return ViewModel as FavoritesControlViewModel; }
        }

        private void DeviceModeSelectorHarmony300_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Triger the Device user control loading here
            ButtonCustomizationSelectionItem item = DeviceModeSelectorHarmony300.SelectedItem as ButtonCustomizationSelectionItem;
            // Clears the flag before the new device's content is built, so the previous device's
            // state does not linger until a setup or list message sets it again.
            FavoritesControlViewModel.IsFavoriteSetup = false;
            SetContentForDevicesUserControlContainer(item);
        }

        private void TempletonFavoritesLink_Click(object sender, RoutedEventArgs e)
        {
            FavoritesControlViewModel.HandleTempletonFavClick();
        }

        private void ModeMapCancelButton_Click(object sender, RoutedEventArgs e)
        {
            FavoritesControlViewModel.HandleCancelClick();
        }

        private void AssignNowButton_Click(object sender, RoutedEventArgs e)
        {
            FavoritesControlViewModel.HandleAssignNowClick();
        }

        private void TroubleShootLink_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(new WFMNavigationRequest("NavigateRecovery"));
        }

        /// <summary>
        /// A null item does nothing. An item with no Device hides the selector and shows the
        /// no-selection control, but only when the view model has no device change targets. A
        /// Device item shows the selector and loads favorites in the way the active remote type
        /// needs; for remote types not checked here, only the selector is shown.
        /// </summary>
        private void SetContentForDevicesUserControlContainer(ButtonCustomizationSelectionItem item)
        {
			if (item != null)
			{
				Device deviceObj = item.ItemObject as Device;
                // Runs before the null check, so an item whose ItemObject is not a Device also
                // passes its null result to SetValue.
                GlobalState.SetValue<Device>("/temp/selectedDevice", deviceObj);
				if (deviceObj == null)
				{
                    if (GlobalState.IsActiveRemoteHarmony300())
                    {
                        LoadFavoritePanel(false);
                    }
					// With change targets listed, the method falls through and leaves the
					// selector's visibility as it was.
					if (FavoritesControlViewModel.DeviceChangeTargetList == null || FavoritesControlViewModel.DeviceChangeTargetList.Count == 0)
					{
						if (GlobalState.IsActiveRemoteHomeControl())
						{
							// The Home Control remote offsets the no-selection control 225 pixels
							// from the left.
							NoSelectionFavoriteChannelUserControl.Margin = new Thickness(225, 0, 0, 0);
						}

						DeviceModeSelectorPanelHarmony300.Visibility = Visibility.Collapsed;
						NoSelectionFavoriteChannelUserControl.Visibility = Visibility.Visible;
						return;
					}
				}
				else
				{
					DeviceModeSelectorPanelHarmony300.Visibility = Visibility.Visible;

					if (GlobalState.IsActiveRemoteHarmony300())
					{
						FavoritesControlViewModel.SelectedFavoriteChannelUserControl = new TaskServiceLocator().SelectedFavoriteChannelUserControl;
                        // Must come before UpdateFavoriteChannels, which does nothing unless the
                        // container already holds an Amr or Emea control.
                        LoadFavoritePanel(true);
						UpdateFavoriteChannels(deviceObj.DeviceId);
					}
                    else if(GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteHarmony800() || GlobalState.IsActiveRemoteHarmonyOne())
					{
                        FavoritesControlViewModel.SelectedFavoriteChannelUserControl = null;
						// Resets the stored previous view to an empty string before the
						// Molson-style list is rebuilt.
						GlobalState.SetValue("temp/previousview", string.Empty);
						FavoritesControlViewModel.UpdateMolsonFavoriteList();
					}
				}
			}
        }

        /// <summary>
        /// With true, builds a control only when the container is empty, so one already loaded is
        /// kept across device changes. IsAmrRemoteType chooses the Amr or Emea control. With false,
        /// the container is emptied.
        /// </summary>
        private void LoadFavoritePanel(bool load)
        {
            if (load)
            {
                if (FavoriteChannelControlContainer.Content == null)
                {
                    if (FavoritesControlViewModel.IsAmrRemoteType())
                    {
                        FavoriteChannelControlContainer.Content = new TaskServiceLocator().FavoriteChannelsAmrUserControl;
                    }
                    else
                    {
                        FavoriteChannelControlContainer.Content = new TaskServiceLocator().FavoriteChannelsEmeaUserControl;
                    }
                }
            }
            else
            {
                FavoriteChannelControlContainer.Content = null;
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so it cannot be removed between the null
            // check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region IDashBoardControl Members

        public void Activate(IState interactionState)
        {
            (ViewModel as FavoritesControlViewModel).UpdateProperties();
            // The device that the view model picked shows in the selector, whose SelectionChanged set the container
            // up for it. With none listed, a new item is passed rather than null, because a null item makes
            // SetContentForDevicesUserControlContainer do nothing. The device is taken from this
            // item's ItemObject.
            if (DeviceModeSelectorHarmony300.SelectedItem == null)
            {
                SetContentForDevicesUserControlContainer(new ButtonCustomizationSelectionItem());
            }
            // Subscribes after the container is set up; Deactivate's UnsubscribeEvents removes
            // these same three handlers.
            SubscribeEvents();
        }

        public void Deactivate()
        {
            UnsubscribeEvents();

        }

        #endregion

        #region Init Favorite Page Upon Login
        /// <summary>
        /// This method registers all the subscription to messages handled in this module.
        /// </summary>
        private void SubscribeEvents()
        {
            Messenger.Subscribe<FavoriteChannelAlreadySetup>(FavoriteChannelAlreadySetupHandler);
            Messenger.Subscribe<FavoriteChannelRequest>(FavoriteChannelRequestHandler);
            Messenger.Subscribe<FavoriteChannelListUpdatedMessage>(FavoriteChannelListPopulated);
        }


        /// <summary>
        /// This method kills all the messages subsribed in this module.
        /// </summary>
        private void UnsubscribeEvents()
        {
            Messenger.Unsubscribe<FavoriteChannelAlreadySetup>(FavoriteChannelAlreadySetupHandler);
            Messenger.Unsubscribe<FavoriteChannelRequest>(FavoriteChannelRequestHandler);
            Messenger.Unsubscribe<FavoriteChannelListUpdatedMessage>(FavoriteChannelListPopulated);
        }

        /// <summary>
        /// Stores whether favorite channels are set up and passes it on to the selected favorite channel control.
        /// </summary>
        /// <param name="request">Tells whether favorite channels have been set up for the remote.</param>
        public void FavoriteChannelAlreadySetupHandler(FavoriteChannelAlreadySetup request)
        {
            // Update Harmony 300 Favorites
            FavoritesControlViewModel.IsFavoriteSetup = request.IsFavoriteSetup;

            // This reads DeviceUserControlContainer, not the favorites container, and only a
            // Harmony300SelectedFavoriteChannelUserControl found there gets the flag.
            UserControl control = DeviceUserControlContainer.Content as UserControl;
            if (control != null && control is Harmony300SelectedFavoriteChannelUserControl)
            {
                (control as Harmony300SelectedFavoriteChannelUserControl).IsFavoriteSetup = request.IsFavoriteSetup;
            }
        }

        /// <summary>
        /// Navigate to Favorite Channel Screen
        /// </summary>
        public void FavoriteChannelRequestHandler(FavoriteChannelRequest obj)
        {
            (ViewModel as FavoritesControlViewModel).NavigateToFavoriteChannel();
        }

        /// <summary>
        /// The getter never returns null: a null field, whether never set or assigned null, is
        /// replaced with a new empty collection. The setter raises PropertyChanged for bindings.
        /// </summary>
        public ObservableCollection<SoftRemoteButton> FavoriteChannelList
        {
            get
            {
                if (m_FavoriteChannelList == null)
                {
                    m_FavoriteChannelList = new ObservableCollection<SoftRemoteButton>();
                    return m_FavoriteChannelList;
                }
                else
                {
                    return m_FavoriteChannelList;
                }
            }
            set
            {
                m_FavoriteChannelList = value;
                RaisePropertyChanged("FavoriteChannelList");
            }
        }

        public void FavoriteChannelListPopulated(FavoriteChannelListUpdatedMessage args)
        {
            // If the "FavoritesCollection" entry is not an ObservableCollection<SoftRemoteButton>,
            // the cast gives null and the getter then yields an empty list.
            FavoriteChannelList = args.ParameterList["FavoritesCollection"] as ObservableCollection<SoftRemoteButton>;

            // For example, three buttons give a count of 3, which sets the flag to true and loads
            // the no-database Molson control. Zero buttons set it to false and leave the selected
            // control unchanged.
            FavoritesControlViewModel.IsFavoriteSetup = FavoriteChannelList.Count >= 1;
            if (FavoritesControlViewModel.IsFavoriteSetup)
            {
                // A new control is fetched from the locator, then handed the updated list through
                // UpdateList.
                FavoritesControlViewModel.SelectedFavoriteChannelUserControl = new TaskServiceLocator().MolsonSetupNoDbFavoriteChannelUserControl;
                (FavoritesControlViewModel.SelectedFavoriteChannelUserControl as MolsonSetupNoDbFavoriteChannelUserControl).UpdateList(FavoriteChannelList);
            }
        }
        #endregion

        #region Help Link Click
        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            // The true argument is passed straight to LaunchContactUsPage.
            LinkLauncher.LaunchContactUsPage(true);
        }
        #endregion

        /// <summary>
        /// Tries the Emea control first, then the Amr control. If the container holds neither, or
        /// its ViewModel is not a FavoriteChannelsUserControlBaseModel, the request is dropped
        /// without notice.
        /// </summary>
        private void UpdateFavoriteChannels(long deviceId)
        {
            StatefulUserControl control = FavoriteChannelControlContainer.Content as FavoriteChannelsEmeaUserControl;

            if (control == null)
            {
                control = FavoriteChannelControlContainer.Content as FavoriteChannelsAmrUserControl;
            }

            if (control != null)
            {
                FavoriteChannelsUserControlBaseModel model = control.ViewModel as FavoriteChannelsUserControlBaseModel;
                if (model != null)
                {
                    // The request carries only the device id; for example, device 42 becomes
                    // GetFavoriteChannelsRequest(42), handled by that model.
                    model.HandleGetFavoriteChannelsRequest(new GetFavoriteChannelsRequest(deviceId));
                }
            }
        }
    }
}
