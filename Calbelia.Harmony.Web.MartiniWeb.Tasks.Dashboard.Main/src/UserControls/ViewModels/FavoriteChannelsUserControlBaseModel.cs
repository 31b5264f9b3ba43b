/*
 * Loads the button mapping of one device and shows its channel buttons as five favorite slots for
 * binding. The constructor subscribes to GetFavoriteChannelsRequest. The handler looks the
 * requested device up in the account, and assigning SelectedDevice starts an asynchronous
 * button-map request through UserButtonMappingManager while the busy indicator is shown.
 * GetDeviceButtonMapsCompleted then fills Fav1 to Fav5 from channel-assigned buttons, sets
 * HasFavoriteChannels, hides the busy indicator and publishes FavoriteChannelAlreadySetup. Each
 * setter raises PropertyChanged with its own name, so every slot change reaches the view.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Calbelia.Harmony.Web.Data.Access.Interfaces;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
    using Ninject.Core;
    using Calbelia.Harmony.Web.Data.Access;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    /// Base class ViewModel for the FavoriteChannelUserControl of the MartiniWeb.Tasks.Dashboard.Main Task.
    /// </summary>
    public class FavoriteChannelsUserControlBaseModel : ViewModel
    {
        [Inject]
        public IWebRemoteManager RemoteManager { get; set; }

        /// <summary>
        /// GetButtonMapping uses this dependency to fetch button maps, so it must be injected
        /// before SelectedDevice is assigned.
        /// </summary>
        [Inject]
        public IWebUserButtonMappingManager UserButtonMappingManager { get; set; }

        private Device m_SelectedDevice;
        /// <summary>
        /// Gets or sets SelectedDevice.
        /// </summary>
        /// <value>The SelectedDevice.</value> 
        public Device SelectedDevice 
        {
            get 
            { 
                return m_SelectedDevice; 
            }

            set
            {
                m_SelectedDevice = value;
                // Setting a device starts the asynchronous load of its button mapping by its Id.
                // The result arrives later in GetDeviceButtonMapsCompleted, not within this
                // setter.
                this.GetButtonMapping(m_SelectedDevice.Id);

                 this.RaisePropertyChanged("SelectedDevice");
            }
        }

        /// <summary>
        /// True when the last completed button-map load held at least one channel-assigned button.
        /// It is reset to false at the start of every completion.
        /// </summary>
        private bool m_HasFavoriteChannels;
        /// <summary>
        /// Gets or sets HasFavoriteChannels.
        /// </summary>
        /// <value>The HasFavoriteChannels.</value> 
        public bool HasFavoriteChannels 
        {
            get 
            { 
                return m_HasFavoriteChannels; 
            }

            set
            {
                m_HasFavoriteChannels = value;
                this.RaisePropertyChanged("HasFavoriteChannels");
            }
        }

        /// <summary>
        /// Fav1 to Fav5 hold channel numbers for the button keys with the same names. SetFavChannel
        /// is the only place that maps a button to a slot.
        /// </summary>
        private string m_Fav1;
        /// <summary>
        /// Gets or sets Fav1.
        /// </summary>
        /// <value>The Fav1.</value> 
        public string Fav1
        {
            get
            {
                return this.m_Fav1;
            }

            set
            {
                this.m_Fav1 = value;
                this.RaisePropertyChanged("Fav1");
            }
        }

        private string m_Fav2;
        /// <summary>
        /// Gets or sets Fav2.
        /// </summary>
        /// <value>The Fav2.</value> 
        public string Fav2
        {
            get
            {
                return this.m_Fav2;
            }

            set
            {
                this.m_Fav2 = value;
                this.RaisePropertyChanged("Fav2");
            }
        }

        private string m_Fav3;
        /// <summary>
        /// Gets or sets Fav3.
        /// </summary>
        /// <value>The Fav3.</value> 
        public string Fav3
        {
            get
            {
                return this.m_Fav3;
            }

            set
            {
                this.m_Fav3 = value;
                this.RaisePropertyChanged("Fav3");
            }
        }

        private string m_Fav4;
        /// <summary>
        /// Gets or sets Fav4.
        /// </summary>
        /// <value>The Fav4.</value> 
        public string Fav4
        {
            get
            {
                return this.m_Fav4;
            }

            set
            {
                this.m_Fav4 = value;
                this.RaisePropertyChanged("Fav4");
            }
        }

        private string m_Fav5;
        /// <summary>
        /// Gets or sets Fav5.
        /// </summary>
        /// <value>The Fav5.</value> 
        public string Fav5
        {
            get
            {
                return this.m_Fav5;
            }

            set
            {
                this.m_Fav5 = value;
                this.RaisePropertyChanged("Fav5");
            }
        }

        /// <summary>
        /// Initializes a new instance of the FavoriteChannelsUserControlBaseModel class.
        /// </summary>
        public FavoriteChannelsUserControlBaseModel()
            : base()
        {
            // Subscribing here means each instance listens for requests as soon as it is created.
            this.RegisterEvents();
        }

        /// <summary>
        /// Registers Messages
        /// </summary>
        public void RegisterEvents()
        {
            // The handler is removed before it is added, so a second call of RegisterEvents does
            // not leave this instance subscribed twice.
            Messenger.Unsubscribe<GetFavoriteChannelsRequest>(this.HandleGetFavoriteChannelsRequest);
            Messenger.Subscribe<GetFavoriteChannelsRequest>(this.HandleGetFavoriteChannelsRequest);
        }

        /// <summary>
        /// Unregisters Messages
        /// </summary>
        public void UnRegisterEvents()
        {
            Messenger.Unsubscribe<GetFavoriteChannelsRequest>(this.HandleGetFavoriteChannelsRequest);
        }



        // Public Event Handler
        /// <summary>
        /// Occurs when a GetFavoriteChannelsRequest message is received.
        /// </summary>
        /// <param name="getFavoriteChannelsRequest">The request naming the device.</param>
        public void HandleGetFavoriteChannelsRequest(GetFavoriteChannelsRequest getFavoriteChannelsRequest)
        {
            // Matches the request's DeviceId against the account's device list. FirstOrDefault
            // yields null when nothing matches; the request is then ignored and no load starts.
            Device foundDevice = GlobalState.Account.Devices.Where(device => device.DeviceId == getFavoriteChannelsRequest.DeviceId).FirstOrDefault();
            if (foundDevice != null)
            {
                SelectedDevice = foundDevice;
            }
        }

        private void GetButtonMapping(DeviceId deviceId)
        {
            // The manager takes a collection of device ids, so the single id is wrapped in a
            // one-element collection. The same collection is also passed as the third argument.
            ObservableCollection<DeviceId> deviceIds = new ObservableCollection<DeviceId>();
            deviceIds.Add(deviceId);

            // The busy indicator shown here is hidden only in GetDeviceButtonMapsCompleted.
            UIStateHelper.ShowBusy();
            Action<System.Collections.Generic.Dictionary<DeviceId, ButtonMap>, ResponseData> successCallback = this.GetDeviceButtonMapsCompleted;
            UserButtonMappingManager.GetDeviceModeButtonMapsAsync(deviceIds, successCallback, deviceIds);
        }

        /// <summary>
        /// Occuers when the device information of the remote is retreived.
        /// </summary>
        /// <param name="result">The outcome.</param>
        /// <param name="response">The response.</param>
        protected void GetDeviceButtonMapsCompleted(System.Collections.Generic.Dictionary<DeviceId, ButtonMap> result, ResponseData response)
        {
            // Resetting first means a failed, cancelled or empty result reports no favorites.
            HasFavoriteChannels = false;
            // Only a non-null result with a non-null, uncancelled, error-free response is read.
            // Anything else goes to the error branch or is dropped.
            if ((result != null) && (response != null) && (!response.Cancelled) && (response.Error == null))
            {
                // Slots are cleared only when at least one map came back. An empty dictionary
                // leaves the previous Fav values in place while HasFavoriteChannels stays false.
                if (result.Count > 0)
                {
                    this.ClearFavoriteChannels();
                    foreach (ButtonMap buttonMap in result.Values)
                    {
                        foreach (AbstractButton button in buttonMap.Buttons)
                        {
                            // Only buttons with a ChannelButtonAssignment count. For example, a
                            // button with key "Fav2" and channel "205" sets Fav2 to "205" and
                            // HasFavoriteChannels to true.
                            if (button.ButtonAssignment is ChannelButtonAssignment)
                            {
                                HasFavoriteChannels = true;
                                this.SetFavChannel(button.ButtonKey, (button.ButtonAssignment as ChannelButtonAssignment).Channel);
                            }
                        }
                    }
                }
            }
            else if ((response != null) && (response.Error != null))
            {
                // Errors are forwarded as a global event. A cancelled response with no error only
                // hides the busy indicator.
                this.RaiseGlobalEvent(response.Error);
            }

            UIStateHelper.HideBusy();

            // Published on every completion. It carries false after an error, after a
            // cancellation, or when no channel buttons were found.
            Messenger.Publish(new FavoriteChannelAlreadySetup(HasFavoriteChannels));
        }

        private void ClearFavoriteChannels()
        {
            // The chained assignment still runs each setter, so PropertyChanged is raised for all
            // five slots.
            Fav1 = Fav2 = Fav3 = Fav4 = Fav5 = string.Empty;
        }

        private void SetFavChannel(string favChannelName, string channelNumber)
        {
            // Keys other than Fav1 to Fav5 are ignored. A later button with the same key
            // overwrites the earlier channel.
            switch (favChannelName)
            {
                case "Fav1":
                    Fav1 = channelNumber;
                    break;
                case "Fav2":
                    Fav2 = channelNumber;
                    break;
                case "Fav3":
                    Fav3 = channelNumber;
                    break;
                case "Fav4":
                    Fav4 = channelNumber;
                    break;
                case "Fav5":
                    Fav5 = channelNumber;
                    break;
                default:
                    break;
            }
        }
    }
}
