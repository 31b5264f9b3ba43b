/*
 * Drives the step that imports scenes from a home-automation gateway through the hub's bus
 * communicator and shows the result. Activation checks the remote connection and, on products
 * without the local API capability, first fetches hub system info. The import then refreshes the
 * gateway, fetches the automation config, stores it in GlobalState, counts the gateway's scenes
 * and sets the success or failure flags the view binds to. A separate authorization path polls an
 * authorization URL and pairs the gateway once authorized, then joins the same config fetch. Each
 * communicator handler is subscribed just before its request and unsubscribes itself on
 * completion, and results are marshalled back through SmartDispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Browser;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Analytics;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Ninject.Core;
using GatewayType = Calbelia.Harmony.Web.Data.Web.GatewayType;
using ContentManager = Calbelia.Harmony.Web.Data.Web.ContentManager;
using ScriptObject = System.Windows.Browser.ScriptObject;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
	using Device = Calbelia.Harmony.Web.Data.Web.Device;

	public class ImportScenesViewModel : ViewModel
	{
		private List<AutomationGateway> _automationGateways = new List<AutomationGateway>();
		/// <summary>
		/// Timer whose tick ends the authorization wait: it shows the failure message and sets
		/// _timedOut. It is stopped when authorization succeeds or polling is cancelled.
		/// </summary>
		private DispatcherTimer _responsePollingTimer;
		/// <summary>
		/// Set by the timer tick; once true, a still-pending poll answer shows the failure message
		/// instead of polling again.
		/// </summary>
		private bool _timedOut;
		/// <summary>
		/// URL taken from the authorization details, kept so that every re-poll after a pending
		/// answer goes to the same address.
		/// </summary>
		private string _pollURL = String.Empty;
        private const string _scenesSupportLink = "https://support.example/scenes-import-help";
		/// <summary>
		/// Set by NavigateToConnectRemoteAndHubInfoView and cleared by ResetUIState. A pending poll
		/// answer that sees it set stops the timer instead of polling again.
		/// </summary>
		private bool _cancelPoll;

        private HBusCommunicator m_HBusCommunicator;
        private RemoteUpdateManager m_RemoteUpdateManager;
		private bool m_IsImportSuccess;

		private int m_ScencesCount;
		private bool _showFailMessge ;
		private bool m_IsImportingVisible = true;

		private string m_ScenceImportTitle = string.Empty;
		private string m_ImportingSpinnerText;
		/// <summary>
		/// Height bound by the view as a string: 425 after a reset, 350 whenever the spinner is
		/// shown and 325 on success.
		/// </summary>
		private string m_ViewHeight = "425";
		private bool m_IsCancelEnabled;
        /// <summary>
        /// Starts as an empty Device so the title and info properties can read it before
        /// StateListChanged finds the matching gateway.
        /// </summary>
        private Device m_CurrentGateway = new Device();

		[Inject]
		public WebContentManager WebContentManager { get; set; }

		[Inject]
		public IRemoteCommunicator RemoteCommunicator { get; set; }

		[Inject]
		public IWebUserAccountDirector UserAccountDirector { get; set; }

		[Inject]
		public IWebRemoteManager WebRemoteManager { get; set; }

        /// <summary>
        /// Created lazily from RemoteCommunicator on first use. HandleOkSelected and
        /// HandleCancelClick drop the instance, so the next access builds a fresh one.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator));
            }
        }

        /// <summary>
        /// Built lazily on first read; the setter replaces the instance that later reads return.
        /// </summary>
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                return m_RemoteUpdateManager ?? (m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, null, WebRemoteManager, UserAccountDirector, null, false));
            }

            set { m_RemoteUpdateManager = value; }
        }

		public bool IsImportSuccess
		{
			get { return m_IsImportSuccess; }
			// Setting true shrinks the view height to 325, while setting false leaves the height
			// as it was.
			set
			{
				m_IsImportSuccess = value;

				if (IsImportSuccess)
				{
					ViewHeight = "325";
				}

				RaisePropertyChanged("IsImportSuccess");
			}
		}

		public string ImportScenesInfo1
		{
            // Puts the count of child devices under CurrentGateway into the resource text. For the
            // default gateway type, the count is followed by a fixed suffix word.
            get 
            {
                string deviceName = this.GetDevicesCount().ToString();
                return string.Format(AddHueView.ImportScenesInfo1, GetCurrentGatewayType() == GatewayType.PHILIPS_HUE ? string.Format("{0} {1}", deviceName, "hue") : deviceName);
            }
		}
        /// <summary>
        /// Capitalises the first character of each run of word characters and lowercases the rest,
        /// leaving separators as they are, so "FOO bar" becomes "Foo Bar". A null argument makes
        /// Regex.Replace throw, and the catch then returns the input unchanged.
        /// </summary>
        public string ConverToPascal(string str)
        {
            try
            {
                var pascalCase = Regex.Replace(str, @"\w+", m =>
                {
                    var current = m.Value;
                    return char.ToUpper(current[0]) + current.Substring(1, current.Length - 1).ToLower();
                });
                return pascalCase;
            }
            catch
            {
                return str;
            }
        }
		public string ImportSuccessInfo1
		{
			// Builds the device label from the added device in global state: its manufacturer
			// recased by ConverToPascal plus its model number. A positive ScencesCount selects the
			// count message, and zero selects the no-scenes text.
			get
            {
                Device refreshingDevice = GlobalState.GetValue<Device>("/temp/addDevice");
                string deviceName = ConverToPascal(refreshingDevice.Manufacturer ?? string.Empty) + " " + (refreshingDevice.ModelNumber ?? string.Empty);

				if (ScencesCount > 0)
				{
					return string.Format(AddHueView.ImportSuccessInfo1, ScencesCount, deviceName);
				}

                return  string.Format(AddHueView.ImportedNoScenesText, deviceName);
			}
		}

		public int ScencesCount
		{
			get { return m_ScencesCount; }
			set
			{
				m_ScencesCount = value;

				RaisePropertyChanged("ScencesCount");
				// ImportSuccessInfo1 reads the count, so bound text must re-read it after each
				// change.
				RaisePropertyChanged("ImportSuccessInfo1");
			}
		}

		public bool IsImportingVisible
		{
			get { return m_IsImportingVisible; }
			// Showing the spinner forces the height to 350. The setter also notifies
			// NextButtonText and IsRefreshFlow so the bound labels refresh together.
			set
			{
				m_IsImportingVisible = value;
				if (m_IsImportingVisible)
				{
					ViewHeight = "350";
				}

				RaisePropertyChanged("IsImportingVisible");
				RaisePropertyChanged("NextButtonText");
				RaisePropertyChanged("IsRefreshFlow");
			}
		}

		public string ScenceImportTitle
		{
			get { return m_ScenceImportTitle; }
			set
			{
				m_ScenceImportTitle = value;
				RaisePropertyChanged("ScenceImportTitle");
			}
		}

	    public bool ShowFailMessge
		{
		    get { return _showFailMessge; }
		    set 
		    {
		        _showFailMessge = value;
		        RaisePropertyChanged("ShowFailMessge");
		    }
		}

		public string NextButtonText
		{
			get
			{
				// The button reads Next while importing and OK once the spinner is hidden.
				return IsImportingVisible ? AddHueView.NextText : AddHueView.OkText;
			}
		}

		public string ImportingSpinnerText
		{
			get
			{
				return m_ImportingSpinnerText;
			}
			set
			{
				m_ImportingSpinnerText = value;
				RaisePropertyChanged("ImportingSpinnerText");
			}
		}

		public string ImportScenesInfo3
		{
			get
			{
				return String.Format(AddHueView.ImportScenesInfo3, CurrentGateway.Manufacturer + " " + CurrentGateway.ModelNumber);
			}
		}

		public string ViewHeight
		{
			get
			{
				return m_ViewHeight;
			}
			set
			{
				m_ViewHeight = value;
				RaisePropertyChanged("ViewHeight");
			}
		}

		private Device CurrentGateway
		{
			get { return m_CurrentGateway; }
			// Both info texts read this gateway, so the setter notifies them along with the
			// property itself.
			set
			{
				m_CurrentGateway = value;

				RaisePropertyChanged("CurrentGateway");
				RaisePropertyChanged("ImportScenesInfo3");
				RaisePropertyChanged("ImportScenesInfo1");
			}
		}

		public int SpinnerDimension
		{
			get
			{
                return 75;
			}
		}

		public bool IsRefreshFlow
		{
			// Deactivated resets this flag to false when the view closes.
			get { return GlobalState.GetValue<bool>("/temp/hcRelogin"); }
		}

		public bool IsCancelEnabled
		{
			get { return m_IsCancelEnabled; }

			set
			{
				m_IsCancelEnabled = value;
				RaisePropertyChanged("IsCancelEnabled");
			}
		}

		protected override void Activated()
		{
			base.Activated();
			// A set navigated-from flag means the flow was already finished or cancelled. The view
			// then leaves at once through HandleCancelClick, without hooking any events.
			if (GlobalState.GetValue<bool>("/temp/IsNavigatedFromNestMessage"))
			{
				HandleCancelClick();
				return;
			}

			// The events hooked here are unhooked in Deactivated. SetRefreshflow shows the spinner
			// before any request goes out.
			HookRemoteEvents();
            SetRefreshflow();
			if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null || IsWrongRemotePlugged())
			{
				NavigateToConnectRemoteAndHubInfoView();
				return;
			}

            // Without the local API capability, hub system info is fetched first. Its completion
            // handler hides the busy indicator shown here and then starts the import.
            if (!GlobalState.Product.HasCapability(SupportedCapability.LocalApiSupport, false))
            {
                UIStateHelper.ShowBusy();
                GetHubSysInfo();
                return;
            }

			HandleImportClick();
		}

		protected override void Deactivated()
		{
			UnHookRemoteEvents();
            // Clears the refresh-flow flag so the next visit does not see the value from this one.
            GlobalState.SetValue("/temp/hcRelogin", false);
			base.Deactivated();
		}

        private GatewayType GetCurrentGatewayType()
        {
            // Maps the added device to a gateway type through two device checks. Anything else,
            // including a missing device, falls back to the default type, whose name RefreshDevice
            // also matches against gateway entries.
            var pairDevice = GlobalState.GetValue<Device>("/temp/addDevice");
            if (pairDevice != null)
            {
                if (GlobalState.IsLutronDevice(pairDevice))
                {
                    return GatewayType.LUTRON;
                }

                if (GlobalState.IsLifxDevice(pairDevice))
                {
                    return GatewayType.lifx;
                }
            }

            return GatewayType.PHILIPS_HUE;
        }

		private int GetDevicesCount()
		{
		    // Counts the home-automation child devices that GlobalState associates with the
		    // current gateway.
		    return GlobalState.HomeAutomationChildDevices(CurrentGateway).Count();
		}

		public void HandleImportClick()
		{
            RefreshDevice();
		}

		private void RefreshDevice()
		{
			// Runs on the dispatcher. If the current config or its gateways are null, nothing is
			// sent.
			SmartDispatcher.BeginInvoke(() =>
			{
                if (GlobalState.CurrentAutomationConfigData.AutomationConfig != null && GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways != null)
				{
                    // Takes the first gateway whose type string equals the current gateway type's
                    // name, ignoring case. With no match the default KeyValuePair is returned,
                    // whose Key is null.
                    KeyValuePair<string, AutomationGateway> gate = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.FirstOrDefault(g => g.Value.type.Equals(this.GetCurrentGatewayType().ToString(), StringComparison.OrdinalIgnoreCase));
					if (gate.Key == null)
					{
						TriggerErrorConnection();
						return;
					}

                    HCDeviceRefreshRequest request = new HCDeviceRefreshRequest
					{
                        gatewayId = gate.Key
					};

					if (request != null)
					{
                        SetRefreshflow();
                        // Subscribes before sending so the completion cannot be missed. The
                        // handler unsubscribes itself, so repeated imports do not stack handlers.
                        HBusCommunicator.OnRefreshAutomationDeviceCompleted += HBusCommunicator_OnRefreshAutomationDeviceCompleted;
                        HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.LocalApiSupport, false); //It is not support POST, PUT, GET, DELETE method
                        HBusCommunicator.RefreshAutomationDevice(request);
					}
					else
					{
						ClientSideLogger.Log(TargetOperation.Discover, UserEventType.Impression, TargetType.Device, SubType.Ready,
							new NameValuePair { Name = "comment", Value = "ImportScenesViewModel: RefreshDevice" },
							new NameValuePair { Name = "comment1", Value = "ScenesRefreshRequest is empty" });
						TriggerErrorConnection();
					}
				}
			});
		}

		private void HBusCommunicator_OnRefreshAutomationDeviceCompleted(object sender, JsonPostResponseEventArgs<string> e)
		{
			// Code 200 moves on to fetching the automation config, and 500 or 503 sends the user
			// to the reconnect view. Any other code, or a null argument (logged as "000"), shows
			// the failure message.
			SmartDispatcher.BeginInvoke(() =>
			{
                HBusCommunicator.OnRefreshAutomationDeviceCompleted -= HBusCommunicator_OnRefreshAutomationDeviceCompleted;
				ClientSideLogger.Log(TargetOperation.Discover, UserEventType.Impression, TargetType.Device, SubType.Ready,
					new NameValuePair { Name = "comment", Value = "AddRefreshNest: HBusCommunicator_OnRefreshAutomationDeviceCompleted" },
					new NameValuePair { Name = "e.ErrorCode", Value = e != null ? e.ErrorCode.ToString() : "000" });

                if (e != null && e.ErrorCode == 200)
                {
                    GetAutomationConfig();
                }
                else if (e != null && (e.ErrorCode == 500 || e.ErrorCode == 503))
                {
                    UIStateHelper.HideBusy();
						NavigateToConnectRemoteAndHubInfoView();
                }
                else
                {
                    UIStateHelper.HideBusy();
					TriggerErrorConnection();
                }
				
			});
		}

		public void SetRefreshflow()
		{
			// Shows the spinner with the import message; through IsImportingVisible this also sets
			// the height to 350.
			IsImportingVisible = true;
			ImportingSpinnerText = AddHueView.ImportScenesMessage;
		}

		public void HandleSupportArticle()
		{
			// Opens the scenes support article in a new browser window.
			HtmlPage.Window.Navigate(new Uri(_scenesSupportLink), "_blank");
		}

		private void InvokeOAuth()
		{
			ImportingSpinnerText = AddHueView.ImportingSpinnerText;
			IsImportingVisible = true;
			IsCancelEnabled = true;
			_responsePollingTimer = new DispatcherTimer();
			_responsePollingTimer.Interval = new TimeSpan(0, 0, 3, 0, 0);
			_responsePollingTimer.Tick +=
				new EventHandler(responsePollingTimer_Tick);
			_responsePollingTimer.Start();
			_timedOut = false;
			WebContentManager.GetOAuthTypeAuthorizationURLDetails(string.Empty, null, GetOpenAuthHCDeviceType(), GetOAuthTypeAuthURLDetailsCompleted, string.Empty);
		}

		public void GetOAuthTypeAuthURLDetailsCompleted(NestAuthorizationDetails details, HttpStatusCode statusCode)
		{
			// Null details show the failure only while the view is open. When both the page and
			// the poll URI are present, the page is opened unless the state is already
			// "authorized", and polling starts in either case. If either is missing, nothing
			// happens.
			if (details == null)
			{
				if (IsViewOpen)
				{
					TriggerErrorConnection();
				}
			}
			else if (!string.IsNullOrEmpty(details.webPage) && !string.IsNullOrEmpty(details.uri))
			{
				if (string.IsNullOrEmpty(details.state) || !details.state.Equals("authorized", StringComparison.OrdinalIgnoreCase))
				{
					SmartDispatcher.BeginInvoke(() =>
					{
						// On Mac outside host-app mode, the page is opened through the page script
						// function OpenAuthPage; otherwise it opens in a new browser window.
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
				StartAuthCompletePolling(details.uri);
			}
		}

		public void StartAuthCompletePolling(string pollURL)
		{
			// Stores the URL for later re-polls and sends one poll, whose answer arrives at
			// GetNestAuthPollDetailsCompleted.
			_pollURL = pollURL;
			WebContentManager.GetNestAuthPollDetails(_pollURL, string.Empty, GetOpenAuthHCDeviceType(), GetNestAuthPollDetailsCompleted);
		}

		public void GetNestAuthPollDetailsCompleted(NestAuthorizationDetails details, HttpStatusCode statusCode)
		{
			// Handles one poll answer. "authorized" pairs the gateway and stops the timer.
			// "pending" stops when cancelled, polls again when not timed out and shows the failure
			// once timed out. Any other state ends polling with no message.
			if (details == null)
			{
				if (IsViewOpen)
				{
					SmartDispatcher.BeginInvoke(() =>
					{
						TriggerErrorConnection();
					});
				}
			}
			else if (!string.IsNullOrEmpty(details.state) && details.state.Equals("authorized", StringComparison.OrdinalIgnoreCase))
			{
                SmartDispatcher.BeginInvoke(() =>
				{
                    IsCancelEnabled = false;
                    PairDevice(details);
                    _responsePollingTimer.Stop();
                });
            }
			else if (!string.IsNullOrEmpty(details.state) && details.state.Equals("pending", StringComparison.OrdinalIgnoreCase))
			{
				if (_cancelPoll)
				{
                    SmartDispatcher.BeginInvoke(() =>
					{
                        _responsePollingTimer.Stop();
                    });
                }
                else if (!_timedOut)
				{
					// Waits 3000 ms between polls, so a pending answer leads to at most one
					// request every three seconds plus the round trip.
					Thread.Sleep(3000);
                    SmartDispatcher.BeginInvoke(() =>
					{
						StartAuthCompletePolling(_pollURL);
                    });
				}
                else
                {
                    SmartDispatcher.BeginInvoke(() =>
					{
                        TriggerErrorConnection();
                    });
                }
            
			}
		}

		private void PairDevice(NestAuthorizationDetails details)
		{
			// Builds the pair request from the authorization's completion URI and gateway,
			// stamping that gateway with CurrentGateway's UDN. details.gateway must therefore be
			// non-null.
			SmartDispatcher.BeginInvoke(() =>
			{
                var request = new NestGatewayPairRequest
				{
					authUri = details.completionUri,
					gateway = details.gateway
				};

                request.gateway.udn = CurrentGateway.Udn;

                ImportingSpinnerText = AddHueView.ImportScenesMessage;

                HBusCommunicator.OnPairAutomationDeviceCompleted += HBusCommunicator_OnPairAutomationDeviceCompleted;
                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.LocalApiSupport, false); //It is not support POST, PUT, GET, DELETE method
                HBusCommunicator.PairAutomationDevice(request);
			});
		}

        private void HBusCommunicator_OnPairAutomationDeviceCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            // Only 200 continues to the config fetch. Codes 500 and 503, every other code and a
            // null argument all show the failure message.
            SmartDispatcher.BeginInvoke(() =>
            {
                HBusCommunicator.OnPairAutomationDeviceCompleted -= HBusCommunicator_OnPairAutomationDeviceCompleted;
                ClientSideLogger.Log(TargetOperation.Discover, UserEventType.Impression, TargetType.Device, SubType.Ready,
                    new NameValuePair { Name = "comment", Value = "ImportScenesViewModel: HBusCommunicator_OnPairAutomationDeviceCompleted" },
                    new NameValuePair { Name = "e.ErrorCode", Value = e != null ? e.ErrorCode.ToString() : "000" });

                if (e != null && e.ErrorCode == 200)
                {
                    GetAutomationConfig();
                }
                else if (e != null && e.ErrorCode == 500)
                {
                    TriggerErrorConnection();
                }
                else if (e != null && e.ErrorCode == 503)
                {
                    TriggerErrorConnection();
                }
                else
                {
                    TriggerErrorConnection();
                }
            });
        }

		private void GetAutomationConfig()
        {
            // Reached after a successful refresh or pair. The completion handler unsubscribes
            // itself and finishes the import.
            HBusCommunicator.OnProxyResourceGetCompleted += HBusCommunicator_OnProxyResourceGetCompleted;
			HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.LocalApiSupport, false); //It is not support POST, PUT, GET, DELETE method
			HBusCommunicator.GetAutomationConfig();
		}

		private ContentManager.OpenAuthHCDeviceType GetOpenAuthHCDeviceType()
		{
			// Returns the same device type for the authorization URL request and every poll.
			return ContentManager.OpenAuthHCDeviceType.PHILIPS;
		}

		private void responsePollingTimer_Tick(object sender, EventArgs e)
		{
			// Stops the timer so it fires once, shows the failure and marks the wait as timed out
			// for the next pending poll answer.
			_responsePollingTimer.Stop();
			TriggerErrorConnection();
			_timedOut = true;
		}

		private void TriggerErrorConnection()
		{
			// Puts the view in its failure state. Only the retry-fail OK, a success or a reset
			// clears the message.
			IsImportSuccess = false;
            ShowFailMessge = true;
		}

		protected override void StateListChanged()
		{
			base.StateListChanged();

			// Matches the added device against known home-automation devices by manufacturer and
			// model, ignoring case, and requires the smart-lighting icon; with no match an empty
			// Device is used. The view state is then reset, so any state-list change returns the
			// screen to its initial importing look.
			Device currentDevice = GlobalState.GetValue<Device>("/temp/addDevice");
			
			CurrentGateway = GlobalState.HomeAutomationDevices.FirstOrDefault(
			    dev => dev != null && currentDevice.Manufacturer != null && string.Equals(dev.Manufacturer, currentDevice.Manufacturer, StringComparison.OrdinalIgnoreCase) && currentDevice.ModelNumber != null && 
				string.Equals(dev.ModelNumber, currentDevice.ModelNumber, StringComparison.OrdinalIgnoreCase) && dev.Icon == Icon.SmartLighting) ?? new Device();

			ScenceImportTitle = CurrentGateway.Manufacturer + " " + CurrentGateway.ModelNumber;

			ResetUIState();
		}

		private void HBusCommunicator_OnProxyResourceGetCompleted(object sender, JsonPostResponseEventArgs<AutomationConfig> e)
		{
			SmartDispatcher.BeginInvoke(() =>
			{
				// Hides the spinner and the busy indicator for every outcome before checking the
				// code.
				ClientSideLogger.Log(TargetOperation.Discover, UserEventType.Impression, TargetType.Device, SubType.Ready,
					new NameValuePair { Name = "comment", Value = "ImportScenesViewModel: HBusCommunicator_OnProxyResourceGetCompleted" },
					new NameValuePair { Name = "e.ErrorCode", Value = e != null ? e.ErrorCode.ToString() : "000" });

                HBusCommunicator.OnProxyResourceGetCompleted -= HBusCommunicator_OnProxyResourceGetCompleted;
				IsImportingVisible = false;
				UIStateHelper.HideBusy();
                if (e != null && e.ErrorCode == 200)
				{
                    //Lets update the Current Automation config
                    GlobalState.UpdateCurrentAutomationConfig(e.Data);

				    // Counts scenes for CurrentGateway's UDN only after the returned config has
				    // been stored, so the count reflects this import.
				    ScencesCount = GlobalState.GetScenes(CurrentGateway.Udn).Count();

					#region Analytics

					string gatewayType = this.GetCurrentGatewayType().ToString();

					// The account id is logged as PII. The tracker receives the id only with data
					// consent, and an empty string otherwise.
					if (GlobalState.Account != null && GlobalState.Account.Id != null && GlobalState.Account.Id.Value != null)
					{
						ClientSideLogger.Log(TargetOperation.Discover, UserEventType.Impression, TargetType.Device, SubType.Ready,
						new NameValuePair { Name = "AccountId", Value = GlobalState.Account.Id.Value.ToString(), IsPiiData = true },
						new NameValuePair { Name = "comment", Value = string.Format("Scenes Imported for {0} from MH", gatewayType) });

						string accountId = "";
						if (GlobalState.DataConsent)
						{
							accountId = GlobalState.Account.Id.Value.ToString();
						}
						GoogleAnalyticsTracker.TrackEvent("AccountId", accountId, string.Format("Scenes Imported for {0} from MH", gatewayType));
					}

					// This product-level event is sent on every successful import, with or without
					// an account.
					GoogleAnalyticsTracker.TrackEvent("Product", GlobalState.Product.HarmonyModelName, string.Format("Scenes Imported for {0} from MH", gatewayType));

					#endregion Analytics

					IsImportSuccess = true;
					ShowFailMessge = false;
				}
                else if (e != null && (e.ErrorCode == 500 || e.ErrorCode == 503))
                {
					TriggerErrorConnection();
                }
			});
		}

		private void ResetUIState()
		{
			// IsImportingVisible set to true first changes the height to 350, so ViewHeight is set
			// last to restore 425.
			ScenceImportTitle = CurrentGateway.Manufacturer + " " + CurrentGateway.ModelNumber;
			ShowFailMessge = false;
			IsImportSuccess = false;
			IsImportingVisible = true;
			ViewHeight = "425";
			_cancelPoll = false;
		}

		public void HandleOkSelected()
		{
			// Decrements the imported-gateways counter without going below zero: 2 becomes 1 and 0
			// stays 0.
			if (GlobalState.GetValue<int>("martiniWeb/gatewaysImported") > 0)
			{
				GlobalState.SetValue("martiniWeb/gatewaysImported",
							GlobalState.GetValue<int>("martiniWeb/gatewaysImported") - 1);
			}

			if (!GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
			{
				Calbelia.Harmony.Web.Data.Web.Account.SetAccountSyncRequired(true, false);
			}

            // Makes a later reactivation of this view exit at once, and drops the communicator so
            // its subscriptions are not reused.
            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", true);
			m_HBusCommunicator = null;

            #region remove HC Pair device
            // Removes from the scanned list the first entry matching the current gateway type. The
            // default check runs first and is replaced by a type-specific check for the two other
            // types. Manufacturers are lowercased before checking, so a null manufacturer in the
            // list would throw.
            if (GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices") != null)
            {
                var device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault((sd) => GlobalState.IsHueDevice(new Device() { Manufacturer = sd.Manufacturer.ToLower(), ModelNumber = sd.ModelNumber }));
                if (this.GetCurrentGatewayType() == GatewayType.LUTRON)
                {
                    device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault((sd) => GlobalState.IsLutronDevice(new Device() { Manufacturer = sd.Manufacturer.ToLower(), ModelNumber = sd.ModelNumber, DeviceType = DeviceType.Hub }));
                }
                else if (this.GetCurrentGatewayType() == GatewayType.lifx)
                {
                    device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault((sd) => GlobalState.IsLifxDevice(new Device() { Manufacturer = sd.Manufacturer.ToLower(), ModelNumber = sd.ModelNumber, DeviceType = DeviceType.Hub }));
                }

                if (device != null)
                {
                    GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").Remove(device);
                }
            }
            #endregion
            
			Navigate("scenes_cancel");
		}

		public void HandleRetrieveFailOkClick()
		{
			// Hides the failure, success and importing panels together.
			ShowFailMessge = false;
			IsImportSuccess = false;
			IsImportingVisible = false;
		}

		public void HandleCancelClick()
		{
            // Same exit as the OK path, but without touching the counter, account sync or the
            // scanned list.
            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", true);
			m_HBusCommunicator = null;
			Navigate("scenes_cancel");
		}

		private void NavigateToConnectRemoteAndHubInfoView()
		{
			// Cancels the communicator's current operation and sets _cancelPoll so a pending poll
			// stops. With the local API, it sets the navigated flag so that returning here exits,
			// then opens the hub reset view. Otherwise it marks the add flow and opens the connect
			// view.
			SmartDispatcher.BeginInvoke(() =>
			{
				ClientSideLogger.Log(TargetOperation.Undefined, UserEventType.Impression, TargetType.Window, SubType.Fail,
					new NameValuePair { Name = "comment", Value = "ImportScenesViewModel: NavigateToConnectRemoteAndHubInfoView()" });
				RemoteCommunicator.CancelCurrentOperation();
				UIStateHelper.HideBusy();
				_cancelPoll = true;

                if (GlobalState.Product.HasCapability(SupportedCapability.LocalApiSupport, false))
                {
                    GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", true);
                    Navigate("hubResetView");
                }
                else
                {
                    GlobalState.SetValue("martiniWeb/AddNestFlow", true);
                    Navigate("connectRemoteAndHubInfoView");
                }
                
			});
		}

		private void GetHubSysInfo()
		{
			// With no active unit, the user is sent to the reconnect view.
			if (RemoteCommunicator.ActiveUnit == null)
			{
				NavigateToConnectRemoteAndHubInfoView();
				return;
			}

			// Requests at once when the communicator is idle and the view is open. Otherwise the
			// same request is deferred, with CanExecuteDeferredAction as its guard. An exception
			// from the request is logged and not rethrown.
			if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating && IsViewOpen)
			{
				try
				{
					ClientSideLogger.Log(TargetOperation.Update, UserEventType.Impression, TargetType.Device, SubType.Ready,
						new NameValuePair { Name = "comment", Value = "ImportScenesViewModel: GetHubSysInfo" });
					HBusCommunicator.OnGetHubSysInfoCompleted += hBusCommunicator_OnGetHubSysInfoCompleted;
					HBusCommunicator.GetHubSysInfo();
				}
				catch (Exception ex)
				{
					ClientSideLogger.Log(TargetOperation.Update, UserEventType.Impression, TargetType.Device, SubType.Fail,
						new NameValuePair { Name = "Comment", Value = "ImportScenesViewModel:GetHubSysInfo threw an exception" },
						new NameValuePair { Name = "Exception", Value = ex.Message },
						new NameValuePair { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : String.Empty },
						new NameValuePair { Name = "StackTrace", Value = ex.StackTrace }
					);
				}
			}
			else
			{
				ClientSideLogger.Log(TargetOperation.Update, UserEventType.Impression, TargetType.Device, SubType.Ready,
					new NameValuePair { Name = "comment", Value = "ImportScenesViewModel: GetHubSysInfo deferred execution" });

				DeferredExecutionManager.Execute(() =>
				{
					try
					{
						ClientSideLogger.Log(TargetOperation.Update, UserEventType.Impression, TargetType.Device, SubType.Ready,
							new NameValuePair { Name = "comment", Value = "ImportScenesViewModel: GetHubSysInfo" });
						HBusCommunicator.OnGetHubSysInfoCompleted += hBusCommunicator_OnGetHubSysInfoCompleted;
						HBusCommunicator.GetHubSysInfo();
					}
					catch (Exception ex)
					{
						ClientSideLogger.Log(TargetOperation.Update, UserEventType.Impression, TargetType.Device, SubType.Fail,
							new NameValuePair { Name = "Comment", Value = "AddHueViewModel:GetHubSysInfo threw an exception" },
							new NameValuePair { Name = "Exception", Value = ex.Message },
							new NameValuePair { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : String.Empty },
							new NameValuePair { Name = "StackTrace", Value = ex.StackTrace }
						);
					}
				},
				() => CanExecuteDeferredAction(),
				2);
			}
		}

		private void hBusCommunicator_OnGetHubSysInfoCompleted(object sender, JsonPostResponseEventArgs<JsonRemoteUnit> args)
		{
            // A 200 reply hides the busy indicator and starts the import. Any other code goes to
            // the reconnect view, which also hides it.
            HBusCommunicator.OnGetHubSysInfoCompleted -= hBusCommunicator_OnGetHubSysInfoCompleted;
			if (args.ErrorCode == 200)
			{
				ClientSideLogger.Log(TargetOperation.Update, UserEventType.Impression, TargetType.Device, SubType.Ready,
					new NameValuePair { Name = "comment", Value = "ImportScenesViewModel: OnGetHubSysInfoCompleted" });
				UIStateHelper.HideBusy();
				HandleImportClick();
			}
			else
			{
				ClientSideLogger.Log(TargetOperation.Update, UserEventType.Impression, TargetType.Device, SubType.Ready,
					new NameValuePair { Name = "comment", Value = "AddHueViewModel: Couldn't retrieve HubSysInfo" });
				NavigateToConnectRemoteAndHubInfoView();
			}
		}

		private bool CanExecuteDeferredAction()
		{
			// The deferred request runs only when all of these hold: an active unit, the right
			// remote, no operation in progress, no live subscribers and the view still open.
			return RemoteCommunicator.ActiveUnit != null && !IsWrongRemotePlugged() && !RemoteCommunicator.Operating && !RemoteCommunicator.HasLiveSubscribers() && IsViewOpen;
		}

		/// <summary>
		/// Hooks up for all remote communicator events
		/// </summary>
		private void HookRemoteEvents()
		{
			RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
			RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
		}

		/// <summary>
		/// Unhooks all remote communicator events
		/// </summary>
		private void UnHookRemoteEvents()
		{
			RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
			RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
		}

		private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
		{
			//If we succeeded to reconnect to the remote, populate all relevant data
			if (e != null && e.Unit != null && !IsWrongRemotePlugged() && !GlobalState.Product.HasCapability(SupportedCapability.LocalApiSupport, false))
			{
				UIStateHelper.ShowBusy();
				GetHubSysInfo();
			}
		}

		private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
		{
			// Unplugging the remote at any point leaves for the reconnect view, which also stops
			// any pending poll.
			NavigateToConnectRemoteAndHubInfoView();
		}

		private bool IsWrongRemotePlugged()
		{
			return false;
		}
	}
}
