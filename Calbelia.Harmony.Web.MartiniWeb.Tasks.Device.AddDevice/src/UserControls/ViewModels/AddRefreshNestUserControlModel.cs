/*
 * Runs the screen that adds or refreshes a cloud-linked home-control gateway. In the browser flow
 * it opens an authorization page and polls a status address; in the credential flow it posts typed
 * credentials. Either way, once authorized, it pairs the gateway with the active hub through
 * HBusCommunicator, reads back the automation config and lists the devices bound to that gateway.
 * Each hub request subscribes a handler that unsubscribes itself when it completes and moves work
 * back onto the UI thread through SmartDispatcher. Bindable flags choose which panel the view
 * shows: login, connecting, connection error, house selection, retrieving, retrieve error or
 * success. The GlobalState key "/temp/hcRelogin" decides whether Next refreshes an existing
 * gateway or starts a new authorization.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Net;
    using System.Windows.Browser;
    using System.Windows.Threading;
    using Ninject.Core;
    using Web.Data.Access;
    using Web.Data.Access.Interfaces;
    using Web.Data.Web;
    using Web.Library.Common;
    using Web.Library.WFM.Silverlight.Data;
    using Web.Library.WFM.Silverlight.Views;
    using Web.MartiniWeb.Common.State;
    using Web.MartiniWeb.Engine.RemoteCommunicator;
    using Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
    using Web.Library.Models.RemoteUpdate;
    using ContentManager = Web.Data.Web.ContentManager;
    using Web.Library.WFM.Analytics;

    /// <summary>
    /// View model for the add/refresh screen. Activated is overridden so that each showing resets
    /// the panels and recomputes the texts from the device stored in GlobalState.
    /// </summary>
    public class AddRefreshNestUserControlModel : ViewModel
    {
        /// <summary>
        /// Stop signal for the poll loop. A "pending" poll result polls again only while this is
        /// false. It is set true by the timeout tick, by CloseMe and by a "failed" result, and set
        /// false only when the browser flow starts.
        /// </summary>
        private bool _timedOut;
        /// <summary>
        /// A new instance is made on every InvokeOAuth call. It is started only in the browser
        /// flow, where its single tick is the overall deadline. TriggerErrorConnection and the
        /// authorized branch of GetNestAuthPollDetailsCompleted stop it without a null check, so
        /// they rely on InvokeOAuth having run first.
        /// </summary>
        private DispatcherTimer _responsePollingTimer;
        /// <summary>
        /// Status address from the authorization details. It is kept so that each "pending" result
        /// can issue the same poll again.
        /// </summary>
        private string _pollURL = string.Empty;
        /// <summary>
        /// Authorized details from the most recent successful poll. InvokeOAuth clears it.
        /// HandleHouseOkClick and HBusCommunicator_OnProxyResourceGetCompleted read its gateway and
        /// Houses after the user picks a house or after pairing.
        /// </summary>
        private NestAuthorizationDetails _nestAuthDetails;
        /// <summary>
        /// Backing fields for the bindable properties below. They are public, but writing them
        /// directly skips RaisePropertyChanged, so the view would not update.
        /// </summary>
        public string m_Username;
        public string m_Password;
        public string m_NextButtonText;
        public bool m_NestHouseListPopUp;
        public bool m_IsConnecting;
        public bool m_LoginInfoEnabled;
        public bool m_IsErrorConnection;
        /// <summary>
        /// Starts true so Next is usable before activation. InitializeOAuthSetup then turns it off
        /// in credential mode.
        /// </summary>
        public bool m_CanNextButton = true;
        public bool m_IsHouseRetrieveError;
        public bool m_IsSuccessFullyRetrieved;
        private string m_UnabletoRetrieveText;
        private string m_UnabletoRetrieveText1;
        private string m_UnabletoRetrieveText2;
        private string m_DotPointer;
        public bool m_IsStartRetrievingDevices;
        /// <summary>
        /// Starts true, but ResetState clears it on every activation.
        /// </summary>
        public bool m_IsHouseSelection = true;
        public ObservableCollection<House> m_NestHouses;
        /// <summary>
        /// Fallback that SelectedNestHouse returns when no entry in NestHouses is opted. It is an
        /// empty House with no Id, udn or DeviceInformation set here.
        /// </summary>
        public House m_SelectedNestHouse = new House();
        /// <summary>
        /// Key/name pairs for the devices on the paired gateway. OnGetAutomationConfigCompleted
        /// fills it, and SuccessInfo reads its count.
        /// </summary>
        private List<Library.Common.KeyPair> m_RetrievedDevices;
        /// <summary>
        /// Support article addresses that HandleSupportArticle picks by manufacturer. This first
        /// one is also the fallback for any manufacturer that matches none of the other branches.
        /// </summary>
        const string nestSupportLink = "https://support.vendor.example/nest?utm_source=harmony%20desktop%20software&utm_medium=device%20add&utm_campaign=getting%20started%20-%20nest";
        const string smartthingsLink = "https://support.vendor.example/harmony-experience-with-smartthings?utm_source=harmony%20desktop%20software&utm_medium=add%20device&utm_campaign=support%20article%20-%20s-m-4061";
        const string honeywellLink = "https://support.vendor.example/harmony-experience-with-honeywell-thermostat?utm_source=harmony%20desktop%20software&utm_medium=add%20device&utm_campaign=support%20article%20-%20s-m-4066";
        const string insteonLink = "https://support.vendor.example/en/harmony-experience-with-insteon?utm_source=harmony%20desktop%20software&utm_medium=add%20device&utm_campaign=support%20article%20-%20s-m-4076";
        const string augustLink = "https://support.vendor.example/harmony-experience-with-august-smart-lock?utm_source=harmony%20desktop%20software&utm_medium=add%20device&utm_campaign=support%20article%20-%20s-m-4063";
        const string qiviconLink = "https://support.vendor.example//harmony-experience-with-qivicon?utm_source=harmony%20desktop%20software&utm_medium=add%20device&utm_campaign=support%20article%20-%20s-m-4079";
        const string ecobeeLink = "https://support.vendor.example/harmony-experience-with-ecobee?utm_source=harmony%20desktop%20software&utm_medium=add%20device&utm_campaign=support%20article%20-%20s-m-4080";
        const string lutronLink = "https://support.vendor.example/en-in/harmony-experience-with-lutron-caseta-lights-and-serena-shades?utm_source=harmony%20mobile%20app&utm_medium=add%20device&utm_campaign=support%20article%20-%20s-m-4064";

        #region Injections

        /// <summary>
        /// Filled in by Ninject property injection. They are read only after the view model is
        /// activated, and RemoteCommunicator must be set before HBusCommunicator is first read.
        /// </summary>
        [InjectAttribute]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }
        [InjectAttribute]
        public WebContentManager WebContentManager { get; set; }
        [InjectAttribute]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        #endregion

        /// <summary>
        /// Created lazily by the HBusCommunicator property. Do not use this field directly.
        /// </summary>
        private Library.Models.RemoteUpdate.HBusCommunicator hBusCommunicator;

        /// <summary>
        /// Read from GlobalState on every access and never cached, so a new device stored under
        /// that key shows up at once. It can be null, and most of the text properties guard against
        /// that.
        /// </summary>
        public Device CurrentDevice
        {
            get
            {
                return GlobalState.GetValue<Device>("/temp/addDevice");
            }
        }

        /// <summary>
        /// Builds the communicator once, on first access, around the injected RemoteCommunicator.
        /// Every request and event subscription then goes through this one instance, which is why
        /// each completion handler has to unsubscribe itself: otherwise it would run again on the
        /// next request of the same kind.
        /// </summary>
        public Library.Models.RemoteUpdate.HBusCommunicator HBusCommunicator
        {
            get
            {
                if (hBusCommunicator == null)
                {
                    hBusCommunicator = new Library.Models.RemoteUpdate.HBusCommunicator(RemoteCommunicator);
                }
                return hBusCommunicator;
            }
        }

        /// <summary>
        /// The relogin flag set elsewhere in GlobalState decides the path. If it is true, Next asks
        /// the hub to refresh the already-configured gateway. Otherwise Next starts a new
        /// authorization.
        /// </summary>
        public void HandleNextClick()
        {
            if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
            {
                this.RefreshDevice();
            }
            else
            {
                this.InvokeOAuth();
            }
        }

        /// <summary>
        /// Enables Next only when both strings have at least one character; for example ("a", "")
        /// gives false. A null argument makes Enumerable.Count throw.
        /// </summary>
        public void ValidateCredentials(string userName, string password)
        {
            this.CanNextButton = userName.Count() > 0 && password.Count() > 0;
        }

        private void InvokeOAuth()
        {
            // In credential mode the fields are checked again here, so an empty username or
            // password stops the request before any state changes.
            if (IsCustomOAuthMode)
            {
                ValidateCredentials(this.Username, this.Password);
                if (!CanNextButton)
                {
                    return;
                }
            }

            ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
                , TargetType.VirtualDevice, SubType.HCdevice
                , new NameValuePair
                {
                    Name = "comment",
                    Value = "AddHomeControl Device: InvokeOAuth Started"
                });

            // Switches to the connecting panel and locks the inputs. Clearing the stored details
            // means a later house choice cannot reuse an earlier authorization.
            LoginInfoEnabled = false;
            CanNextButton = false;
            IsConnecting = true;
            IsErrorConnection = false;
            NestHouseListPopUp = false;
            _nestAuthDetails = null;
            _responsePollingTimer = new DispatcherTimer();
            //User opting for OAuthType refresh
            if (!IsCustomOAuthMode)
            {
                // The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so
                // this is a three-minute deadline for the whole authorization, not the interval
                // between polls.
                _responsePollingTimer.Interval = new TimeSpan(0, 0, 3, 0, 0);
                _responsePollingTimer.Tick += new EventHandler(responsePollingTimer_Tick);
                _responsePollingTimer.Start();
                _timedOut = false;
                // Asks for an authorization page without credentials.
                // GetOAuthTypeAuthURLDetailsCompleted opens that page and starts polling its
                // status address.
                this.WebContentManager.GetOAuthTypeAuthorizationURLDetails(string.Empty, null, GetOpenAuthHCDeviceType(), GetOAuthTypeAuthURLDetailsCompleted, string.Empty);
            }
            else //user submitted credentials through UI
            {
                // The credentials go in the same request, but the callback is
                // GetNestAuthPollDetailsCompleted, so the reply is handled at once as a poll
                // result. No timer is started on this path, and _timedOut keeps whatever value it
                // already had.
                OpenAuthLogin credentials = new OpenAuthLogin();
                credentials.user = Username;
                credentials.password = Password;
                this.WebContentManager.GetOAuthTypeAuthorizationURLDetails(string.Empty, credentials, GetOpenAuthHCDeviceType(), GetNestAuthPollDetailsCompleted, string.Empty);
            }
        }

        /// <summary>
        /// Takes the product of the first discovered gateway and passes it as the last argument of
        /// the authorization request. That request then continues through
        /// GetOAuthTypeAuthURLDetailsCompleted like the browser flow. A missing, failed or
        /// data-less reply shows the connection error instead.
        /// </summary>
        private void HBusCommunicator_OnDiscoverAutomationDeviceCompleted
          (object sender, Library.Models.RemoteUpdate.JsonPostResponseEventArgs<List<AutomationGateway>> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
                            , TargetType.VirtualDevice, SubType.HCdevice
                            , new NameValuePair
                            {
                                Name = "comment",
                                Value = "AddQivicon: HBusCommunicator_OnDiscoverAutomationDeviceCompleted"
                            }, new NameValuePair
                            {
                                Name = "e.ErrorCode",
                                Value = e != null ? e.ErrorCode.ToString() : "000"
                            });
                // Unsubscribes before acting, so this handler runs at most once per discovery
                // request on the shared communicator.
                HBusCommunicator.OnDiscoverAutomationDeviceCompleted -= HBusCommunicator_OnDiscoverAutomationDeviceCompleted;
                if (e != null && e.ErrorCode == ErrorCode.RetrieveInfoSuccess && e.Data != null)
                {
                    AutomationGateway GetManufactuerName = e.Data.FirstOrDefault();
                    string CurManufacture = GetManufactuerName.product;
                    //User opting for OAuthType refresh
                    WebContentManager.GetOAuthTypeAuthorizationURLDetails(string.Empty, null, GetOpenAuthHCDeviceType(), GetOAuthTypeAuthURLDetailsCompleted,CurManufacture);
                }
                else
                {
                    TriggerErrorConnection();
                }
            });
        }

        //Handle Time-out scenario
        private void responsePollingTimer_Tick(object sender, EventArgs e)
        {
            // Stops the timer so it fires only once. _timedOut is set after the error is shown, so
            // the next "pending" poll result stops the loop and only sets IsErrorConnection.
            _responsePollingTimer.Stop();
            TriggerErrorConnection();
            _timedOut = true;
        }

        /// <summary>
        /// Cancel and the final OK both go through CloseMe, which resets the screen and navigates
        /// away.
        /// </summary>
        public void HandleCancelClick()
        {
            CloseMe();
        }

        public void HandleFinishedOkClick()
        {
            CloseMe();
        }

        /// <summary>
        /// Chooses the article from the lowercased manufacturer. The qivicon branch uses Contains
        /// because SetDeviceManufacturerName replaces the manufacturer with a longer display name
        /// that includes that word, so Equals would miss it. Every unmatched manufacturer falls
        /// through to the first constant.
        /// </summary>
        public void HandleSupportArticle()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                string supportLink;
                if (CurrentDevice.Manufacturer.ToLower().Equals("smartthings"))
                {
                    supportLink = smartthingsLink;
                }
                else if (CurrentDevice.Manufacturer.ToLower().Equals("honeywell"))
                {
                    supportLink = honeywellLink;
                }
                else if (CurrentDevice.Manufacturer.ToLower().Equals("insteon"))
                {
                    supportLink = insteonLink;
                }
                else if (CurrentDevice.Manufacturer.ToLower().Contains("qivicon"))
                {
                    supportLink = qiviconLink;
                }
                else if (CurrentDevice.Manufacturer.ToLower().Equals("august"))
                {
                    supportLink = augustLink;
                }
                else if (CurrentDevice.Manufacturer.ToLower().Equals("ecobee"))
                {
                    supportLink = ecobeeLink;
                }
                else if (CurrentDevice.Manufacturer.ToLower().Equals("lutron"))
                {
                    supportLink = lutronLink;
                }
                else
                {
                    supportLink = nestSupportLink;
                }
                // "_blank" opens the article in a new browser window, so the add flow stays where
                // it is.
                HtmlPage.Window.Navigate(new Uri(supportLink), "_blank");
            });
        }

        private void CloseMe()
        {
            // ResetState runs first, so the screen is back on its login panel before it is left.
            ResetState();
            //Poll Stop
            if (_responsePollingTimer != null)
            {
                _responsePollingTimer.Stop();
            }
            // Setting this stops any poll still waiting: a later "pending" result will not poll
            // again.
            _timedOut = true;
            //trigger Remove device
            if (CurrentDevice != null && GlobalState.GetValue<List<Device>>("martiniweb/scannedHCOAuthDevices") != null
                    && GlobalState.GetValue<List<Device>>("martiniweb/scannedHCOAuthDevices").Count > 0)
            {
                GlobalState.GetValue<List<Device>>("martiniweb/scannedHCOAuthDevices").Remove(CurrentDevice);
            }
            // Tells the next page that navigation came from this screen.
            GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", true);
            this.NestHouseListPopUp = false;
            this.Navigate("addnest_cancel");
        }

        /// <summary>
        /// True whenever the GlobalState host-app mode flag is false.
        /// </summary>
        public bool IsPopupBlockerVisible
        {
            get
            {
                return !GlobalState.GetValue<bool>("/martiniWeb/hostAppMode");
            }
        }

        /// <summary>
        /// Username and Password raise change notices on every set, even with an equal value,
        /// unlike the bool properties further down, which notify only on a real change.
        /// </summary>
        public string Username
        {
            get
            {
                return this.m_Username;
            }
            set
            {
                this.m_Username = value;
                RaisePropertyChanged("Username");
            }
        }

        public string Password
        {
            get
            {
                return this.m_Password;
            }
            set
            {
                this.m_Password = value;
                RaisePropertyChanged("Password");
            }
        }

        public string NextButtonText
        {
            get
            {
                return this.m_NextButtonText;
            }
            set
            {
                this.m_NextButtonText = value;
                RaisePropertyChanged("NextButtonText");
            }
        }

        public bool NestHouseListPopUp
        {
            get
            {
                return this.m_NestHouseListPopUp;
            }
            set
            {
                this.m_NestHouseListPopUp = value;
                RaisePropertyChanged("NestHouseListPopUp");
            }
        }

        /// <summary>
        /// The bool state properties below notify only when the value actually changes, so setting
        /// the same value again causes no view update.
        /// </summary>
        public bool IsConnecting
        {
            get
            {
                return m_IsConnecting;
            }
            set
            {
                if (m_IsConnecting != value)
                {
                    m_IsConnecting = value;
                    RaisePropertyChanged("IsConnecting");
                }
            }
        }

        public bool LoginInfoEnabled
        {
            get
            {
                return m_LoginInfoEnabled;

            }
            set
            {
                if (m_LoginInfoEnabled != value)
                {
                    m_LoginInfoEnabled = value;
                    RaisePropertyChanged("LoginInfoEnabled");
                }
            }
        }

        public bool IsErrorConnection
        {
            get
            {
                return m_IsErrorConnection;
            }
            set
            {
                if (m_IsErrorConnection != value)
                {
                    m_IsErrorConnection = value;
                    RaisePropertyChanged("IsErrorConnection");
                }
            }
        }

        public bool CanNextButton
        {
            get
            {
                return m_CanNextButton;
            }
            set
            {
                if (m_CanNextButton != value)
                {
                    m_CanNextButton = value;
                    RaisePropertyChanged("CanNextButton");
                }
            }
        }

        /// <summary>
        /// Returns the first house whose IsOpted is true, or else the empty fallback House. For
        /// example, with houses A (not opted) and B (opted) it returns B. There is no setter:
        /// selection is changed by toggling IsOpted on the items, and ResetHomeOpts clears it.
        /// </summary>
        public House SelectedNestHouse
        {
            get
            {
                if (this.NestHouses != null)
                {
                    if (this.NestHouses.FirstOrDefault(nh => nh.IsOpted) != null)
                    {
                        return this.NestHouses.FirstOrDefault(nh => nh.IsOpted);
                    }
                }

                return m_SelectedNestHouse;
            }
        }

        public ObservableCollection<House> NestHouses
        {
            get
            {
                return this.m_NestHouses;
            }
            set
            {
                this.m_NestHouses = value;
                RaisePropertyChanged("NestHouses");
            }
        }

        public List<Library.Common.KeyPair> RetrievedDevices
        {
            get
            {
                return m_RetrievedDevices;
            }
            set
            {
                m_RetrievedDevices = value;
                RaisePropertyChanged("RetrievedDevices");
            }
        }

        /// <summary>
        /// The text properties below format resource strings with the current manufacturer, or an
        /// empty string when there is no device. They are computed, so UpdateUIStates raises their
        /// names by hand.
        /// </summary>
        public string HeaderText
        {
            get
            {
                return string.Format(AddNestThermostatView.HeaderText, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
            }
        }

        public string NestHouseSelectInfo
        {
            get
            {
                return string.Format(AddNestThermostatView.NestHouseSelectInfo
                    , this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
            }
        }

        /// <summary>
        /// Both branches format with the product display name. The relogin flag switches to the
        /// refresh-login wording.
        /// </summary>
        public string NestInfoText_1
        {
            get
            {
                if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
                {
                    return string.Format(AddNestThermostatView.RefreshLoginInfo, GlobalState.Product.DisplayName);
                }
                else
                {
                    return string.Format(AddNestThermostatView.NestInfoText_1, GlobalState.Product.DisplayName);
                }
            }
        }

        public string InfoText_1
        {
            get
            {
                if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
                {
                    return string.Format(AddNestThermostatView.RefreshLoginInfo, GlobalState.Product.DisplayName);
                }
                else
                {
                    return string.Format(AddNestThermostatView.InfoText_1, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
                }
            }
        }

        public string InfoText_2
        {
            get
            {
                return string.Format(AddNestThermostatView.InfoText_2, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
            }
        }

        public string ConnectingText
        {
            get
            {
                return string.Format(AddNestThermostatView.ConnectingText, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
            }
        }

        /// <summary>
        /// Empty in credential mode, because no browser page is opened there.
        /// </summary>
        public string ConnectingInfoText
        {
            get
            {
                if (IsCustomOAuthMode)
                {
                    return string.Empty;
                }
                else
                {
                    return string.Format(AddNestThermostatView.ConnectingInfoText, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
                }
            }
        }

        public string CustomLoginInfo
        {
            get
            {
                return string.Format(AddNestThermostatView.CustomLoginInfo, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
            }
        }

        public string CustomLoginFailureInfo
        {
            get
            {
                return string.Format(AddNestThermostatView.CustomLoginFailureInfo, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
            }
        }

        /// <summary>
        /// In credential mode a failed connection shows the credential-failure text instead of the
        /// browser-flow message.
        /// </summary>
        public string UnabletoConnectText
        {
            get
            {
                if (IsCustomOAuthMode)
                {
                    return CustomLoginFailureInfo;
                }
                else
                {
                    return string.Format(AddNestThermostatView.UnabletoConnectText, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
                }
            }
        }

        /// <summary>
        /// With at least one retrieved device it shows the success text. With a null or empty list
        /// it uses the no-device text, which also includes the product display name.
        /// </summary>
        public string SuccessInfo
        {
            get
            {
                if (this.RetrievedDevices != null && this.RetrievedDevices.Count > 0)
                {
                    return string.Format(AddNestThermostatView.SuccessInfo, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
                }
                else
                {
                    return string.Format(AddNestThermostatView.NoDeviceInfo, GlobalState.Product.DisplayName, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
                }
            }
        }

        /// <summary>
        /// Only the default device type, the one GetOpenAuthHCDeviceType falls back to, names the
        /// chosen house. Every other type names the manufacturer. StartRetrievingDevices raises
        /// this again once a house has been chosen.
        /// </summary>
        public string ImportNestHouseInfo
        {
            get
            {
                if (GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.Nest)
                {
                    return string.Format(AddNestThermostatView.ImportNestHouseInfo, this.SelectedNestHouse.Name);
                }
                else
                {
                    return string.Format(AddNestThermostatView.ImportNestHouseInfo_Default, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
                }
            }
        }

        /// <summary>
        /// Shows the popup on its house list panel and clears the other popup panels.
        /// </summary>
        private void StartHouseSelection()
        {
            this.IsHouseRetrieveError = false;
            this.IsSuccessFullyRetrieved = false;
            this.IsStartRetrievingDevices = false;
            this.IsHouseSelection = true;
            this.NestHouseListPopUp = true;
        }

        /// <summary>
        /// Leaving the house list cancels the whole add: CloseMe also removes the scanned device
        /// and navigates away.
        /// </summary>
        public void HandleHouseCancelClick()
        {
            this.NestHouseListPopUp = false;
            CloseMe();
        }

        /// <summary>
        /// Shows the retrieving panel first, then writes the chosen house into the stored gateway
        /// and pairs it. Nothing after StartRetrievingDevices runs if no authorization details or
        /// gateway are stored, and then the retrieving panel simply stays up.
        /// </summary>
        public void HandleHouseOkClick()
        {
            StartRetrievingDevices();
            if (this.SelectedNestHouse != null && _nestAuthDetails != null && _nestAuthDetails.gateway != null)
            {
                // Credential mode: only the nuheat gateway type gets the house Id and udn, and the
                // gateway is marked configured before it is sent.
                if (IsCustomOAuthMode)//For PEQ case
                {
                    if (_nestAuthDetails.gateway.type.ToLower().Equals(GatewayType.nuheat.ToString()))
                    {
                        _nestAuthDetails.gateway.locationId = this.SelectedNestHouse.Id;
                        _nestAuthDetails.gateway.udn = this.SelectedNestHouse.udn;
                    }
                    _nestAuthDetails.gateway.status = GatewayStatus.configured.ToString();
                }
                else
                {
                    // Browser mode: the nuheat, insteon and qivicon types get the house Id and
                    // udn. Any exception in this block is swallowed, and structureId is still set
                    // from the house Id for every type.
                    try
                    {
                        if (_nestAuthDetails.gateway.type.ToLower().Equals(GatewayType.nuheat.ToString())
                            || _nestAuthDetails.gateway.type.ToLower().Equals(GatewayType.insteon.ToString())
                            || _nestAuthDetails.gateway.type.ToLower().Equals(GatewayType.qivicon.ToString()))
                        {
                            _nestAuthDetails.gateway.locationId = this.SelectedNestHouse.Id;
                            _nestAuthDetails.gateway.udn = this.SelectedNestHouse.udn;
                        }
                    }
                    catch { }
                    _nestAuthDetails.gateway.structureId = this.SelectedNestHouse.Id;
                }
                // The august gateway type is saved as a device-info request keyed by house Id, not
                // as a pair request.
                if (_nestAuthDetails.gateway.type.ToLower().Equals(GatewayType.august.ToString()))
                {
                    //specific case for August, respond will be 200 on pairing instead of 206(pending)-403(waitforDWELink)-201
                    //hence repurporsing save to Verick to do the job with all relevant data.
                    SaveAugustToHub(this.SelectedNestHouse.DeviceInformation, GatewayType.august.ToString(), this.SelectedNestHouse.Id);
                }
                else
                {
                    SaveNestToHub(_nestAuthDetails);
                }
            }
        }

        public void HandleRetrieveFailOkClick()
        {
            // Going through the setter restores the generic message and blanks the three
            // RF-link-loss parts before the screen closes.
            UnabletoRetrieveText =
            UnabletoRetrieveText = string.Format(AddNestThermostatView.UnabletoRetrieveText, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
            this.NestHouseListPopUp = false;
            CloseMe();
        }

        private void StartRetrievingDevices()
        {
            // Raised first because the import text depends on the house just chosen.
            RaisePropertyChanged("ImportNestHouseInfo");
            this.IsHouseRetrieveError = false;
            this.IsSuccessFullyRetrieved = false;
            this.IsStartRetrievingDevices = true;
            this.IsHouseSelection = false;
            this.NestHouseListPopUp = true;
        }

        public bool IsHouseRetrieveError
        {
            get
            {
                return this.m_IsHouseRetrieveError;
            }
            set
            {
                if (this.m_IsHouseRetrieveError != value)
                {
                    this.m_IsHouseRetrieveError = value;
                    RaisePropertyChanged("IsHouseRetrieveError");
                }
            }
        }

        public bool IsSuccessFullyRetrieved
        {
            get
            {
                return this.m_IsSuccessFullyRetrieved;
            }
            set
            {
                if (this.m_IsSuccessFullyRetrieved != value)
                {
                    this.m_IsSuccessFullyRetrieved = value;
                    RaisePropertyChanged("IsSuccessFullyRetrieved");
                }
            }
        }

        /// <summary>
        /// The getter builds the generic message on first read. The setter blanks the three extra
        /// RF-link-loss parts, so TriggerErrorRetrieving has to set this property before it sets
        /// those parts, or they would be wiped.
        /// </summary>
        public string UnabletoRetrieveText
        {
            get
            {
                if (this.m_UnabletoRetrieveText == null)
                {
                    this.m_UnabletoRetrieveText = string.Format(AddNestThermostatView.UnabletoRetrieveText, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
                }
                return this.m_UnabletoRetrieveText;
            }
            set
            {
                this.m_UnabletoRetrieveText = value;
                UnabletoRetrieveText1 = string.Empty;
                UnabletoRetrieveText2 = string.Empty;
                DotPointer = string.Empty;
                RaisePropertyChanged("UnabletoRetrieveText");
            }
        }

        public string UnabletoRetrieveText1
        {
            get
            {
                return this.m_UnabletoRetrieveText1;
            }
            set
            {
                this.m_UnabletoRetrieveText1 = value;
                RaisePropertyChanged("UnabletoRetrieveText1");
            }
        }

        public string UnabletoRetrieveText2
        {
            get
            {
                return this.m_UnabletoRetrieveText2;
            }
            set
            {
                this.m_UnabletoRetrieveText2 = value;
                RaisePropertyChanged("UnabletoRetrieveText2");
            }
        }

        public string DotPointer
        {
            get
            {
                return this.m_DotPointer;
            }
            set
            {
                this.m_DotPointer = value;
                RaisePropertyChanged("DotPointer");
            }
        }

        public bool IsHouseSelection
        {
            get
            {
                return this.m_IsHouseSelection;
            }
            set
            {
                if (this.m_IsHouseSelection != value)
                {
                    this.m_IsHouseSelection = value;
                    RaisePropertyChanged("IsHouseSelection");
                }
            }
        }

        public bool IsStartRetrievingDevices
        {
            get
            {
                return this.m_IsStartRetrievingDevices;
            }
            set
            {
                if (this.m_IsStartRetrievingDevices != value)
                {
                    this.m_IsStartRetrievingDevices = value;
                    RaisePropertyChanged("IsStartRetrievingDevices");
                }
            }
        }

        /// <summary>
        /// PEQ and Rheem sign in with credentials typed into this screen. Every other type uses
        /// the browser flow.
        /// </summary>
        public bool IsCustomOAuthMode
        {
            get
            {
                return (GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.PEQ
                    || GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.Rheem);
            }
        }

        /// <summary>
        /// Runs the reset on every activation, so returning to this screen always starts from the
        /// login panel.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();

            InitializeOAuthSetup();
        }

        /// <summary>
        /// The qivicon rename happens before UpdateUIStates, so the texts pick up the new
        /// manufacturer. ResetState turns Next on, and the last line turns it off again in
        /// credential mode until ValidateCredentials enables it.
        /// </summary>
        private void InitializeOAuthSetup()
        {
            if (GlobalState.IsQiviconDevice(CurrentDevice))
            {
                SetDeviceManufacturerName();
            }
            UpdateUIStates();
            ResetState();

            NextButtonText = IsCustomOAuthMode ? AddNestThermostatView.LoginText : AddNestThermostatView.NextButtonText;
            CanNextButton = !IsCustomOAuthMode;
        }

        /// <summary>
        /// After this, SelectedNestHouse falls back to the empty House until some item is opted
        /// again.
        /// </summary>
        public void ResetHomeOpts()
        {
            if (NestHouses != null)
            {
                foreach (var nestHouse in NestHouses)
                {
                    nestHouse.IsOpted = false;
                }
            }
        }

        /// <summary>
        /// These properties are computed from CurrentDevice, GlobalState and the mode, and none of
        /// those raise notices here, so each name is raised by hand to refresh the bindings.
        /// </summary>
        private void UpdateUIStates()
        {
            RaisePropertyChanged("HeaderText");
            RaisePropertyChanged("InfoText_1");
            RaisePropertyChanged("InfoText_2");
            RaisePropertyChanged("ConnectingText");
            RaisePropertyChanged("ConnectingInfoText");
            RaisePropertyChanged("CustomLoginInfo");
            RaisePropertyChanged("CustomLoginFailureInfo");
            RaisePropertyChanged("UnabletoConnectText");
            RaisePropertyChanged("SuccessInfo");
            RaisePropertyChanged("ImportNestHouseInfo");
            RaisePropertyChanged("UnabletoRetrieveText");
            RaisePropertyChanged("UnabletoRetrieveText1");
            RaisePropertyChanged("UnabletoRetrieveTex2");
            RaisePropertyChanged("DotPointer");
            RaisePropertyChanged("IsCustomOAuthMode");
        }

        /// <summary>
        /// Stops the timer, returns to the login panel, clears the credentials and re-enables the
        /// inputs. It does not touch _timedOut, _nestAuthDetails or NestHouses.
        /// </summary>
        private void ResetState()
        {
            if (_responsePollingTimer != null)
            {
                _responsePollingTimer.Stop();
            }

            NestHouseListPopUp = false;
            IsConnecting = false;
            IsErrorConnection = false;
            IsHouseRetrieveError = false;
            IsSuccessFullyRetrieved = false;
            IsHouseSelection = false;
            IsStartRetrievingDevices = false;
            CanNextButton = true;
            Username = string.Empty;
            Password = string.Empty;
            LoginInfoEnabled = true;
            UpdateUIStates();
        }

        /// <summary>
        /// A null reply shows the connection error. When either webPage or uri is empty nothing
        /// else happens, and in the browser flow only the three-minute timer then ends the wait.
        /// </summary>
        public void GetOAuthTypeAuthURLDetailsCompleted(NestAuthorizationDetails details, HttpStatusCode statusCode)
        {
            if (details != null)
            {
                if (!string.IsNullOrEmpty(details.webPage) && !string.IsNullOrEmpty(details.uri))
                {
                    //Code to identify Nest devices with login information stored in cloud. No web login is required. Proceed to poll directly.
                    if (string.IsNullOrEmpty(details.state) || !"authorized".Equals(details.state, StringComparison.OrdinalIgnoreCase))
                    {
                        //User login to Nest required. Open web login
                        SmartDispatcher.BeginInvoke(() =>
                        {
                            // On a Mac outside host-app mode, the page's JavaScript function
                            // OpenAuthPage receives the address. Everywhere else the address opens
                            // in a new window.
                            if (new OsPlatformResolver().IsMac && !GlobalState.GetValue<bool>("/martiniWeb/hostAppMode"))
                            {
                                HtmlPage.Window.Invoke("OpenAuthPage", new object[] { details.webPage });
                            }
                            else
                            {
                                HtmlPage.Window.Navigate(new Uri(details.webPage), "_blank");
                            }
                        });
                    }

                    //Start the polling
                    StartAuthCompletePolling(details.uri);
                }
            }
            else
            {
                //Something wrong shows try again UI
                TriggerErrorConnection();
            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first match wins. A null device, an empty
        /// manufacturer or a device matching no check gets the default type. The result is computed
        /// again on every call, so it follows changes to the stored device.
        /// </summary>
        private ContentManager.OpenAuthHCDeviceType GetOpenAuthHCDeviceType()
        {
            if (this.CurrentDevice != null && !string.IsNullOrEmpty(CurrentDevice.Manufacturer))
            {
                if (GlobalState.IsSmartThingsDevice(this.CurrentDevice))
                {
                    return ContentManager.OpenAuthHCDeviceType.SmartThings;
                }
                else if (GlobalState.IsHoneyWellDevice(this.CurrentDevice))
                {
                    return ContentManager.OpenAuthHCDeviceType.Honeywell;
                }
                else if (GlobalState.IsRheemDevice(this.CurrentDevice))
                {
                    return ContentManager.OpenAuthHCDeviceType.Rheem;
                }
                else if (GlobalState.IsPEQDevice(this.CurrentDevice))
                {
                    return ContentManager.OpenAuthHCDeviceType.PEQ;
                }
                else if (GlobalState.IsAugustDevice(this.CurrentDevice))
                {
                    return ContentManager.OpenAuthHCDeviceType.August;
                }
                else if (GlobalState.IsInsteonDevice(this.CurrentDevice))
                {
                    return ContentManager.OpenAuthHCDeviceType.Insteon;
                }
                else if (GlobalState.IsQiviconDevice(this.CurrentDevice))
                {
                    return ContentManager.OpenAuthHCDeviceType.Qivicon;
                }
                else if (GlobalState.IsEcobeeDevice(this.CurrentDevice))
                {
                    return ContentManager.OpenAuthHCDeviceType.Ecobee;
                }
                else if (GlobalState.IsLutronDevice(this.CurrentDevice))
                {
                    return ContentManager.OpenAuthHCDeviceType.Lutron;
                }
            }
            return ContentManager.OpenAuthHCDeviceType.Nest;
        }

        /// <summary>
        /// Mirrors GetOpenAuthHCDeviceType branch by branch, so the two results agree. For example,
        /// a device matching IsRheemDevice gets OpenAuthHCDeviceType.Rheem and gateway type nuheat.
        /// RefreshDevice and OnGetAutomationConfigCompleted use this string to find the gateway in
        /// the automation config.
        /// </summary>
        private string GetOpenAuthGatewayType()
        {
            if (this.CurrentDevice != null && !string.IsNullOrEmpty(CurrentDevice.Manufacturer))
            {
                if (GlobalState.IsSmartThingsDevice(this.CurrentDevice))
                {
                    return GatewayType.zigbee.ToString();
                }
                else if (GlobalState.IsHoneyWellDevice(this.CurrentDevice))
                {
                    return GatewayType.zwave.ToString();
                }
                else if (GlobalState.IsRheemDevice(this.CurrentDevice))
                {
                    return GatewayType.nuheat.ToString();
                }
                else if (GlobalState.IsPEQDevice(this.CurrentDevice))
                {
                    return GatewayType.pickawatt.ToString();
                }
                else if (GlobalState.IsAugustDevice(this.CurrentDevice))
                {
                    return GatewayType.august.ToString();
                }
                else if (GlobalState.IsInsteonDevice(this.CurrentDevice))
                {
                    return GatewayType.insteon.ToString();
                }
                else if (GlobalState.IsQiviconDevice(this.CurrentDevice))
                {
                    return GatewayType.qivicon.ToString();
                }
                else if (GlobalState.IsEcobeeDevice(this.CurrentDevice))
                {
                    return GatewayType.ecobee.ToString();
                }
                else if (GlobalState.IsLutronDevice(this.CurrentDevice))
                {
                    return GatewayType.lutron.ToString();
                }
            }
            return GatewayType.nest.ToString();
        }

        /// <summary>
        /// Writes onto the device object read from GlobalState, so the fixed display name is what
        /// later manufacturer checks and texts see. A device with neither a qivicon model number
        /// nor a manufacturer is left unchanged.
        /// </summary>
        private void SetDeviceManufacturerName()
        {
            if (this.CurrentDevice != null && this.CurrentDevice.ModelNumber != null && this.CurrentDevice.ModelNumber.ToLower().Contains("qivicon"))
            {
                this.CurrentDevice.Manufacturer = "Qivicon Home Base";
            }
            else if (this.CurrentDevice != null && this.CurrentDevice.Manufacturer != null)
            {
                this.CurrentDevice.Manufacturer = "Qivicon Home Base";
            }
        }

        /// <summary>
        /// Sends a single poll request. The loop comes from GetNestAuthPollDetailsCompleted calling
        /// this method again on each "pending" result.
        /// </summary>
        public void StartAuthCompletePolling(string pollURL)
        {
            _pollURL = pollURL;
            WebContentManager.GetNestAuthPollDetails(_pollURL, string.Empty, GetOpenAuthHCDeviceType(), GetNestAuthPollDetailsCompleted);
        }

        /// <summary>
        /// Handles one poll result. "authorized" moves on to pairing or house choice, "pending"
        /// polls again until timeout, an empty state or "failed" shows the connection error, and
        /// any other state is only logged.
        /// </summary>
        public void GetNestAuthPollDetailsCompleted(NestAuthorizationDetails details, HttpStatusCode statusCode)
        {
            if (details != null)
            {
                if (!string.IsNullOrEmpty(details.state) && details.state.Equals("authorized", StringComparison.OrdinalIgnoreCase))
                {
                    SmartDispatcher.BeginInvoke(() => //appears to get hung up on the main thread hence request start from there
                    {
                        // Stops the deadline. In credential mode the timer exists but was never
                        // started, so stopping it does nothing there.
                        _responsePollingTimer.Stop();
                        IsConnecting = false;
                        _nestAuthDetails = details;
                        if (details.Houses != null && details.Houses.Count > 0)
                        {
                            // The august gateway type pairs at once with the full details, before
                            // any house is chosen. The house step follows in
                            // HBusCommunicator_OnProxyResourceGetCompleted, once the config has
                            // been read.
                            if (details.gateway.type.ToLower().Equals(GatewayType.august.ToString()))
                            {
                                //specific case for August, respond will be 200 on pairing instead of 206(pending)-403(waitforDWELink)-201
                                //hence repurposed to do the job with all relevant data
                                SaveNestToHub(details);
                                return;
                            }
                        }
                        //User is in multiple homes
                        if (details.Houses != null && details.Houses.Count > 1)
                        {
                            NestHouses = details.Houses.ToObservableCollection();
                            foreach (var nh in this.NestHouses)
                            {
                                nh.IsOpted = false;
                            }
                            NestHouses.First().IsOpted = true;
                            RaisePropertyChanged("NestHouses");
                            StartHouseSelection();
                        }
                        //Only one home, save to hub right away
                        else
                        {
                            if (details.gateway.type.ToLower().Equals(GatewayType.nest.ToString())
                                || details.gateway.type.ToLower().Equals(GatewayType.nuheat.ToString())
                                || details.gateway.type.ToLower().Equals(GatewayType.insteon.ToString()))
                            {
                                // For the nest, nuheat and insteon types an empty or missing house
                                // list is logged and ends in the retrieve error, because there is
                                // nothing to pair against.
                                if (details.Houses == null || details.Houses.Count <= 0)
                                {
                                    ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
                                        , TargetType.VirtualDevice, SubType.HCdevice
                                        , new NameValuePair
                                        {
                                            Name = "comment",
                                            Value = "AddRefreshNest: GetNestAuthPollDetailsCompleted"
                                        }, new NameValuePair
                                        {
                                            Name = "Houses",
                                            Value = "Houses is empty"
                                        });
                                    TriggerErrorRetrieving();
                                    return;//as of now no other way to display that this device wont work. Log just for debugging.
                                }
                            }
                            if (details.gateway.type.ToLower().Equals(GatewayType.nest.ToString()) ||
                                details.gateway.type.ToLower().Equals(GatewayType.nuheat.ToString()) ||
                                details.gateway.type.ToLower().Equals(GatewayType.qivicon.ToString()) ||
                                details.gateway.type.ToLower().Equals(GatewayType.insteon.ToString()))
                            {
                                // With a single house, it is opted, and for nuheat, insteon and
                                // qivicon its Id and udn are copied into the gateway. Exceptions
                                // are swallowed; for example, a qivicon gateway with an empty list
                                // makes First throw, and pairing still goes ahead.
                                if (details.Houses != null)
                                {
                                    try
                                    {
                                        NestHouses = details.Houses.ToObservableCollection();
                                        NestHouses.First().IsOpted = true;
                                        RaisePropertyChanged("NestHouses");

                                        //Manually update the udn and location id
                                        if (details.gateway.type.ToLower().Equals(GatewayType.nuheat.ToString()) ||
                                            details.gateway.type.ToLower().Equals(GatewayType.insteon.ToString()) ||
                                            details.gateway.type.ToLower().Equals(GatewayType.qivicon.ToString()))//dont change for aug
                                        {
                                            details.gateway.locationId = this.NestHouses.First().Id;
                                            details.gateway.udn = this.NestHouses.First().udn;
                                        }
                                    } catch { }
                                }
                            }
                            // Credential mode marks the gateway configured before sending it, as
                            // HandleHouseOkClick does.
                            if (IsCustomOAuthMode)
                            {
                                details.gateway.status = GatewayStatus.configured.ToString();
                            }
                            StartRetrievingDevices();
                            SaveNestToHub(details);
                        }
                    });
                }
                else if (!string.IsNullOrEmpty(details.state) && details.state.Equals("pending", StringComparison.OrdinalIgnoreCase))
                {
                    //Continue polling when the timeer hasnt expired
                    if (!_timedOut)
                    {
                        //Polling - delay for 3 seconds to avoid tight loops
                        System.Threading.Thread.Sleep(3000);
                        SmartDispatcher.BeginInvoke(() =>
                        {
                            StartAuthCompletePolling(_pollURL);
                        });
                    }
                    //Poll not completed within the timeout
                    else
                    {
                        SmartDispatcher.BeginInvoke(() =>
                        {
                            // The deadline has passed, so only the error flag is set; the tick has
                            // already stopped the timer.
                            this.IsErrorConnection = true;
                        });
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
                        , TargetType.VirtualDevice, SubType.HCdevice
                        , new NameValuePair
                        {
                            Name = "comment",
                            Value = "Add HC Device Status : " + details.state
                        });
                    // An empty state and "failed" both end the flow: the inputs are re-enabled and
                    // _timedOut is set. Any other unknown state is logged and not polled again, so
                    // it just waits.
                    if (string.IsNullOrEmpty(details.state) || details.state.Equals("failed", StringComparison.OrdinalIgnoreCase))
                    {
                        SmartDispatcher.BeginInvoke(() =>
                        {
                            _responsePollingTimer.Stop();
                            TriggerErrorConnection();
                            LoginInfoEnabled = true;
                            _timedOut = true;
                        });
                    }
                }
            }
            else
            {
                // A null result is turned back into an editable login with an error only in
                // credential mode. In the browser flow nothing changes here, and the timer remains
                // the only way out.
                SmartDispatcher.BeginInvoke(() =>
                {
                    if (IsCustomOAuthMode)
                    {
                        IsConnecting = false;
                        LoginInfoEnabled = true;
                        IsErrorConnection = true;
                    }
                });
            }
        }

        /// <summary>
        /// Wraps the single house's device info in a one-entry dictionary keyed by the house Id. If
        /// there is no active hub it returns without any error, and the retrieving panel stays up.
        /// </summary>
        private void SaveAugustToHub(DeviceInfo deviceInfo, string gatewayType, string houseKey)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                AddDeviceInfoRequest addDeviceInfoRequest  = new AddDeviceInfoRequest();
                Dictionary<string, DeviceInfo> _deviceInfo = new Dictionary<string, DeviceInfo>();
                _deviceInfo.Add(houseKey, deviceInfo);
                addDeviceInfoRequest.deviceInfo = _deviceInfo;
                addDeviceInfoRequest.gatewayType = gatewayType;

                if (RemoteCommunicator.ActiveUnit == null)
                {
                    return;
                }

                if (addDeviceInfoRequest != null)
                {
                    // The handler is subscribed before the request is sent. IsRFHotMode is true
                    // when the product lacks the hasRFConfiguration capability.
                    HBusCommunicator.OnAddAutomationDeviceCompleted += HBusCommunicator_OnAddAutomationDeviceCompleted;
                    HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.hasRFConfiguration, false);
                    HBusCommunicator.AddAutomationDevice(addDeviceInfoRequest);
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
                            , TargetType.VirtualDevice, SubType.HCdevice
                            , new NameValuePair
                            {
                                Name = "comment",
                                Value = "AddRefreshAugust: SaveAugustToHub"
                            }, new NameValuePair
                            {
                                Name = "comment1",
                                Value = "addDeviceInfoRequest is empty"
                            });
                    TriggerErrorRetrieving();
                }
            });
        }

        private void SaveNestToHub(NestAuthorizationDetails details)
        {
            // The details are read inside the queued action, so changes made to the same object
            // before the action runs, such as the house Id written by HandleHouseOkClick, are
            // included.
            SmartDispatcher.BeginInvoke(() =>
            {
                NestGatewayPairRequest pairRequest = new NestGatewayPairRequest();
                // The completion address and the gateway, already filled with house data, are what
                // the hub needs to store the tokens.
                pairRequest.authUri = details.completionUri;
                pairRequest.gateway = details.gateway;

                if (RemoteCommunicator.ActiveUnit == null)
                {
                    return;
                }

                //Request server to save the tokens so that polled data can be retrieved
                if (pairRequest != null)
                {
                    HBusCommunicator.OnPairAutomationDeviceCompleted += HBusCommunicator_OnPairAutomationDeviceCompleted;
                    HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.hasRFConfiguration, false);
                    HBusCommunicator.PairAutomationDevice(pairRequest);
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
                            , TargetType.VirtualDevice, SubType.HCdevice
                            , new NameValuePair
                            {
                                Name = "comment",
                                Value = "AddRefreshNest: SaveNestToHub"
                            }, new NameValuePair
                            {
                                Name = "comment1",
                                Value = "nestGatewayPairRequest is empty"
                            });
                    TriggerErrorRetrieving();
                }
            });
        }


        /// <summary>
        /// A successful pairing goes on to read the automation config. HBUS_ERROR and HBUS_TIMEOUT
        /// show the RF-link-loss wording, and every other failure shows the generic retrieve error.
        /// </summary>
        private void HBusCommunicator_OnPairAutomationDeviceCompleted(object sender, Library.Models.RemoteUpdate.JsonPostResponseEventArgs<string> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                HBusCommunicator.OnPairAutomationDeviceCompleted -= HBusCommunicator_OnPairAutomationDeviceCompleted;
                ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
                       , TargetType.VirtualDevice, SubType.HCdevice
                       , new NameValuePair
                       {
                           Name = "comment",
                           Value = "AddRefreshNest: HBusCommunicator_OnPairAutomationDeviceCompleted"
                       }, new NameValuePair
                       {
                           Name = "e.ErrorCode",
                           Value = e != null ? e.ErrorCode.ToString() : "000"
                       });
                if (e != null && e.ErrorCode == ErrorCode.RetrieveInfoSuccess)
                {
                    GetAutomationConfig();
                }
                else if (e != null)
                {
                    if (e.ErrorCode == Web.Library.Models.HBus.HBusErrorCodes.HBUS_ERROR || e.ErrorCode == Web.Library.Models.HBus.HBusErrorCodes.HBUS_TIMEOUT)
                    {
                        TriggerErrorRetrieving(true);
                    }
                    else
                    {
                        TriggerErrorRetrieving();
                    }
                }
                else
                {
                    TriggerErrorRetrieving();
                }
            });
        }

        /// <summary>
        /// Finds the first gateway in the current automation config whose type equals
        /// GetOpenAuthGatewayType and asks the hub to refresh it. Without a config or gateway list
        /// it does nothing at all.
        /// </summary>
        private void RefreshDevice()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                if (GlobalState.CurrentAutomationConfigData.AutomationConfig != null && GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways != null)
                {
                    var selectedGateway = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type == GetOpenAuthGatewayType());
                    // FirstOrDefault on these key/value pairs gives a default pair, whose Key is
                    // null, when no gateway has the wanted type.
                    if (selectedGateway.Key == null)
                    {
                        TriggerErrorRetrieving();
                        return;
                    }

                    //Request server to save the tokens so that polled data can be retrieved
                    var hcDeviceRefreshRequest = new HCDeviceRefreshRequest();
                    hcDeviceRefreshRequest.gatewayId = selectedGateway.Key;
                    if (RemoteCommunicator.ActiveUnit == null)
                    {
                        return;
                    }

                    if (hcDeviceRefreshRequest != null)
                    {
                        // The busy indicator shown here is hidden by
                        // HBusCommunicator_OnRefreshAutomationDeviceCompleted, or later by
                        // HBusCommunicator_OnProxyResourceGetCompleted.
                        UIStateHelper.ShowBusy();
                        HBusCommunicator.OnRefreshAutomationDeviceCompleted += HBusCommunicator_OnRefreshAutomationDeviceCompleted;
                        HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.hasRFConfiguration, false);
                        HBusCommunicator.RefreshAutomationDevice(hcDeviceRefreshRequest);
                    }
                    else
                    {
                        ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
    , TargetType.VirtualDevice, SubType.HCdevice
    , new NameValuePair
    {
        Name = "comment",
        Value = "AddRefreshNest: RefreshDevice"
    }, new NameValuePair
    {
        Name = "comment1",
        Value = "hcDeviceRefreshRequest is empty"
    });
                        TriggerErrorRetrieving();
                    }
                }
            });
        }

        /// <summary>
        /// A successful refresh reads the config. HBUS_ERROR and HBUS_TIMEOUT show the RF-link-loss
        /// error. Any other failure in relogin mode falls back to a full authorization.
        /// </summary>
        private void HBusCommunicator_OnRefreshAutomationDeviceCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                HBusCommunicator.OnRefreshAutomationDeviceCompleted -= HBusCommunicator_OnRefreshAutomationDeviceCompleted;
                ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
                      , TargetType.VirtualDevice, SubType.HCdevice
                      , new NameValuePair
                      {
                          Name = "comment",
                          Value = "AddRefreshNest: HBusCommunicator_OnRefreshAutomationDeviceCompleted"
                      }, new NameValuePair
                      {
                          Name = "e.ErrorCode",
                          Value = e != null ? e.ErrorCode.ToString() : "000"
                      });
                if (e != null && e.ErrorCode == ErrorCode.RetrieveInfoSuccess)
                {
                    GetAutomationConfig();
                }
                else if (e != null && (e.ErrorCode == Web.Library.Models.HBus.HBusErrorCodes.HBUS_ERROR || e.ErrorCode == Web.Library.Models.HBus.HBusErrorCodes.HBUS_TIMEOUT))
                {
                    UIStateHelper.HideBusy();
                    TriggerErrorRetrieving(true);
                }
                else
                {
                    if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
                    {
                        // The flag is cleared before HandleNextClick runs, so that call goes to
                        // InvokeOAuth and not back into RefreshDevice. InitializeOAuthSetup first
                        // resets the panels and the Next button for that new attempt.
                        SmartDispatcher.BeginInvoke(() =>
                        {
                            GlobalState.SetValue<bool>("/temp/hcRelogin", false);
                            InitializeOAuthSetup();
                            UIStateHelper.HideBusy();
                            this.HandleNextClick();
                        });
                    }
                    else
                    {
                        UIStateHelper.HideBusy();
                        TriggerErrorRetrieving();
                    }
                }
            });
        }

        /// <summary>
        /// Reads the hub's automation config through the plain handler. With no active hub it
        /// returns and no handler ever runs.
        /// </summary>
        private void GetAutomationConfig()
        {
            if (RemoteCommunicator.ActiveUnit == null)
            {
                return;
            }

            HBusCommunicator.OnProxyResourceGetCompleted += HBusCommunicator_OnProxyResourceGetCompleted;
            HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.hasRFConfiguration, false);
            HBusCommunicator.GetAutomationConfig();
        }

        /// <summary>
        /// After the august device-info add succeeds, the config is read through the _WithAddDevice
        /// handler. That handler skips the house step in the plain handler, which would otherwise
        /// call SaveAugustToHub again and repeat the add.
        /// </summary>
        private void HBusCommunicator_OnAddAutomationDeviceCompleted(object sender, Library.Models.RemoteUpdate.JsonPostResponseEventArgs<string> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                HBusCommunicator.OnAddAutomationDeviceCompleted -= HBusCommunicator_OnAddAutomationDeviceCompleted;
                ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
                          , TargetType.VirtualDevice, SubType.HCdevice
                          , new NameValuePair
                          {
                              Name = "comment",
                              Value = "AddRefreshAugust: HBusCommunicator_OnAddAutomationDeviceCompleted"
                          }, new NameValuePair
                          {
                              Name = "e.ErrorCode",
                              Value = e != null ? e.ErrorCode.ToString() : "000"
                          });
                if (e != null && e.ErrorCode == ErrorCode.RetrieveInfoSuccess)
                {
                    HBusCommunicator.OnProxyResourceGetCompleted += HBusCommunicator_OnProxyResourceGetCompleted_WithAddDevice;
                    HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.hasRFConfiguration, false);
                    HBusCommunicator.GetAutomationConfig();
                }
                else
                {
                    // With no active hub the failure is dropped without showing an error.
                    if (RemoteCommunicator.ActiveUnit == null)
                    {
                        return;
                    }
                    if (e != null)
                    {
                        if (e.ErrorCode == Web.Library.Models.HBus.HBusErrorCodes.HBUS_ERROR || e.ErrorCode == Web.Library.Models.HBus.HBusErrorCodes.HBUS_TIMEOUT)
                        {
                            TriggerErrorRetrieving(true);
                        }
                        else
                        {
                            TriggerErrorRetrieving();
                        }
                    }
                    else
                    {
                        TriggerErrorRetrieving();
                    }
                }
            });
        }

        //specific case for August, respond will be 200 on pairing instead of 206(pending)-403(waitforDWELink)-201
        //hence changed it here, should be outside if August was the case.
        private void HBusCommunicator_OnProxyResourceGetCompleted_WithAddDevice(object sender, Library.Models.RemoteUpdate.JsonPostResponseEventArgs<AutomationConfig> e)
        {
            // Same outcome mapping as the plain config handler, but success goes straight to
            // OnGetAutomationConfigCompleted.
            SmartDispatcher.BeginInvoke(() =>
            {
                HBusCommunicator.OnProxyResourceGetCompleted -= HBusCommunicator_OnProxyResourceGetCompleted_WithAddDevice;
                ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
                          , TargetType.VirtualDevice, SubType.HCdevice
                          , new NameValuePair
                          {
                              Name = "comment",
                              Value = "AddRefreshNest: HBusCommunicator_OnProxyResourceGetCompleted"
                          }, new NameValuePair
                          {
                              Name = "e.ErrorCode",
                              Value = e != null ? e.ErrorCode.ToString() : "000"
                          });
                if (e != null && e.ErrorCode == ErrorCode.RetrieveInfoSuccess)
                {
                    OnGetAutomationConfigCompleted(e);
                }
                else if (e != null)
                {
                    if (e.ErrorCode == Web.Library.Models.HBus.HBusErrorCodes.HBUS_ERROR || e.ErrorCode == Web.Library.Models.HBus.HBusErrorCodes.HBUS_TIMEOUT)
                    {
                        TriggerErrorRetrieving(true);
                    }
                    else
                    {
                        TriggerErrorRetrieving();
                    }
                }
                else
                {
                    TriggerErrorRetrieving();
                }
            });
        }

        /// <summary>
        /// Used after pairing or refresh. For the august gateway type it now runs the house step:
        /// with several houses it shows the selection list, and otherwise it opts the first house
        /// and saves it. Other types, and the refresh path, where no details are stored, go
        /// straight to completion.
        /// </summary>
        private void HBusCommunicator_OnProxyResourceGetCompleted(object sender, Library.Models.RemoteUpdate.JsonPostResponseEventArgs<AutomationConfig> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                // The busy indicator from RefreshDevice is hidden first, whatever the outcome.
                UIStateHelper.HideBusy();
                HBusCommunicator.OnProxyResourceGetCompleted -= HBusCommunicator_OnProxyResourceGetCompleted;
                ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted
                          , TargetType.VirtualDevice, SubType.HCdevice
                          , new NameValuePair
                          {
                              Name = "comment",
                              Value = "AddRefreshNest: HBusCommunicator_OnProxyResourceGetCompleted"
                          }, new NameValuePair
                          {
                              Name = "e.ErrorCode",
                              Value = e != null ? e.ErrorCode.ToString() : "000"
                          });
                if (e != null && e.ErrorCode == ErrorCode.RetrieveInfoSuccess && _nestAuthDetails != null)
                {
                    if (_nestAuthDetails.gateway.type.ToLower().Equals(GatewayType.august.ToString()))
                    {
                        if (_nestAuthDetails.Houses.Count > 1)//user was in multiple homes
                        {
                            NestHouses = _nestAuthDetails.Houses.ToObservableCollection();
                            foreach (var nh in this.NestHouses)
                            {
                                nh.IsOpted = false;
                            }
                            NestHouses.First().IsOpted = true;
                            RaisePropertyChanged("NestHouses");
                            StartHouseSelection();
                        }
                        else
                        {
                            // With an empty house list, NestHouses is set to an empty collection
                            // before First throws. SelectedNestHouse then returns the empty
                            // fallback House, and that is what gets saved.
                            try
                            {
                                NestHouses = _nestAuthDetails.Houses.ToObservableCollection();
                                NestHouses.First().IsOpted = true;
                                RaisePropertyChanged("NestHouses");
                            }
                            catch { }

                            StartRetrievingDevices();
                            SaveAugustToHub(SelectedNestHouse.DeviceInformation, GatewayType.august.ToString(), this.SelectedNestHouse.Id);
                        }
                    }
                    else
                    {
                        OnGetAutomationConfigCompleted(e);
                    }
                }
                else if (e != null && e.ErrorCode == ErrorCode.RetrieveInfoSuccess)
                {
                    OnGetAutomationConfigCompleted(e);
                }
                else if (e != null)
                {
                    if (e.ErrorCode == Web.Library.Models.HBus.HBusErrorCodes.HBUS_ERROR || e.ErrorCode == Web.Library.Models.HBus.HBusErrorCodes.HBUS_TIMEOUT)
                    {
                        TriggerErrorRetrieving(true);
                    }
                    else
                    {
                        TriggerErrorRetrieving();
                    }
                }
                else
                {
                    TriggerErrorRetrieving();
                }
            });
        }

        /// <summary>
        /// Stores the config in GlobalState before checking it, so even a config without devices
        /// replaces the current one. On success it records the event, sets the per-type authorized
        /// flag, lists the devices on the matching gateway and shows the success panel.
        /// </summary>
        private void OnGetAutomationConfigCompleted(Library.Models.RemoteUpdate.JsonPostResponseEventArgs<AutomationConfig> e)
        {
            GlobalState.UpdateCurrentAutomationConfig(e.Data);
            if (e.Data == null || e.Data.devices == null)
            {
                TriggerErrorRetrieving();
            }
            else
            {
                var device = GetOpenAuthHCDeviceType().ToString();
                if (GlobalState.Account != null && GlobalState.Account.Id != null && GlobalState.Account.Id.Value != null)
                {
                    ClientSideLogger.Log(TargetOperation.common_refresh, UserEventType.MainAppLaunchStarted,
                         TargetType.VirtualDevice, SubType.HCdevice, new NameValuePair { Name = "AccountId", Value = GlobalState.Account.Id.Value.ToString(), IsPiiData = true},
                         new NameValuePair
                         {
                             Name = "comment",
                             Value = string.Format("{0} Added from MH", device)
                         });
                    string gaAccount = "";
                    // The account Id goes into the analytics label only with data consent;
                    // otherwise the label is empty.
                    if (GlobalState.DataConsent)
                    {
                        gaAccount = GlobalState.Account.Id.Value.ToString();
                    }
                    GoogleAnalyticsTracker.TrackEvent("AccountId", gaAccount, string.Format("{0} Added from MH", device));
                    RestPlatformCommunicator.SubmitSetupEvent("automation gateway config", "config", GlobalState.GetHomeControlDeviceInfo(device, string.Empty, "create"));
                }
                GoogleAnalyticsTracker.TrackEvent("Product", GlobalState.Product.HarmonyModelName, string.Format("{0} Added from MH", device));
                // Counts down the pending imports, but never below zero: 2 becomes 1, and 0 stays
                // 0.
                if (GlobalState.GetValue<int>("martiniWeb/gatewaysImported") > 0)
                {
                    GlobalState.SetValue<int>("martiniWeb/gatewaysImported", GlobalState.GetValue<int>("martiniWeb/gatewaysImported") - 1);
                }

                // Sets exactly one authorized flag, chosen by the same type order as
                // GetOpenAuthHCDeviceType. The default type sets the last flag.
                if (GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.Honeywell)
                {
                    GlobalState.SetValue<bool>("/martiniWeb/HoneywellAuthorized", true);
                }
                else if (GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.SmartThings)
                {
                    GlobalState.SetValue<bool>("/martiniWeb/SmartThingsAuthorized", true);
                }
                else if (GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.Rheem)
                {
                    GlobalState.SetValue<bool>("/martiniWeb/RheemAuthorized", true);
                }
                else if (GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.PEQ)
                {
                    GlobalState.SetValue<bool>("/martiniWeb/PEQAuthorized", true);
                }
                else if (GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.August)
                {
                    GlobalState.SetValue<bool>("/martiniWeb/AugustAuthorized", true);
                }
                else if (GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.Insteon)
                {
                    GlobalState.SetValue<bool>("/martiniWeb/InsteonAuthorized", true);
                }
                else if (GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.Qivicon)
                {
                    GlobalState.SetValue<bool>("/martiniWeb/QiviconAuthorized", true);
                }
                else if (GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.Ecobee)
                {
                    GlobalState.SetValue<bool>("/martiniWeb/EcobeeAuthorized", true);
                }
                else if (GetOpenAuthHCDeviceType() == ContentManager.OpenAuthHCDeviceType.Lutron)
                {
                    GlobalState.SetValue<bool>("/martiniWeb/LutronAuthorized", true);
                }
                else
                {
                    GlobalState.SetValue<bool>("/martiniWeb/NestAuthorized", true);
                }

                if (!GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                {
                    Account.SetAccountSyncRequired(true);
                }
                this.RetrievedDevices = new List<Library.Common.KeyPair>();
                string gatewayUdn = string.Empty;
                // Takes the udn of the gateway whose type matches. The loop does not break, so if
                // several match, the last one wins.
                foreach (var gateway in e.Data.gateways)
                {
                    if (gateway.Value.type == GetOpenAuthGatewayType())
                    {
                        gatewayUdn = gateway.Value.udn;
                    }
                }
                // Only devices with a key, a value and a gatewayId equal to that udn are listed,
                // each as key and display name.
                foreach (var automationDevice in e.Data.devices)
                {
                    if (automationDevice.Key != null && automationDevice.Value != null && automationDevice.Value.gatewayId != null && automationDevice.Value.gatewayId == gatewayUdn)
                    {
                        this.RetrievedDevices.Add(
                                    new Library.Common.KeyPair
                                    {
                                        K = automationDevice.Key,
                                        V = automationDevice.Value.name
                                    });

                    }
                }
                TriggerRetrievedSuccess();
            }
        }

        /// <summary>
        /// Stops the timer, fills the error text and shows the retrieve-error panel inside the
        /// popup. The RF-link-loss variant sets the main text first, because its setter blanks the
        /// three extra parts set just after it.
        /// </summary>
        private void TriggerErrorRetrieving(bool showRFLinkLossText = false)
        {
            if (_responsePollingTimer != null)
            {
                _responsePollingTimer.Stop();
            }
            if (showRFLinkLossText)
            {
                UnabletoRetrieveText = AddNestThermostatView.RFLinkLossText;
                UnabletoRetrieveText1 = AddNestThermostatView.RFLinkLossText1;
                UnabletoRetrieveText2 = AddNestThermostatView.RFLinkLossText2;
                DotPointer = ".";
            }
            else
            {
                UnabletoRetrieveText = string.Format(AddNestThermostatView.UnabletoRetrieveText, this.CurrentDevice == null ? string.Empty : CurrentDevice.Manufacturer);
            }
            IsStartRetrievingDevices = false;
            IsHouseSelection = false;
            IsConnecting = false;
            IsHouseRetrieveError = true;
            IsSuccessFullyRetrieved = false;
            NestHouseListPopUp = true;
        }

        /// <summary>
        /// Shows the success panel. RetrievedDevices and SuccessInfo are raised again because
        /// SuccessInfo is computed from the list count and would not refresh by itself.
        /// </summary>
        private void TriggerRetrievedSuccess()
        {
            if (_responsePollingTimer != null)
            {
                _responsePollingTimer.Stop();
            }

            IsStartRetrievingDevices = false;
            IsHouseSelection = false;
            IsConnecting = false;
            IsHouseRetrieveError = false;
            IsSuccessFullyRetrieved = true;
            NestHouseListPopUp = true;
            RaisePropertyChanged("RetrievedDevices");
            RaisePropertyChanged("SuccessInfo");
        }

        /// <summary>
        /// Shows the connection-error panel and re-enables Next for a retry. It leaves
        /// LoginInfoEnabled unchanged, so callers that need the inputs editable set it themselves.
        /// </summary>
        private void TriggerErrorConnection()
        {
            _responsePollingTimer.Stop();
            IsConnecting = false;
            IsErrorConnection = true;
            CanNextButton = true;
        }
    }
}
