using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Driver.UnitProperties;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    /// <summary>
    /// Finds the hub's IP address if needed, then hands off to the browser-hosted mobile setup page
    /// and reacts when it closes.
    /// </summary>
    public class MobileSetupUIViewModel : Library.WFM.Silverlight.Views.ViewModel
    {
        [Ninject.Core.Inject]
        public IRemoteCommunicator RemoteCommunicator
        {
            get; set;
        }
        private string m_MSLaunchLink = "https://setup.example/mobile/2/production/_en.mobile.html?hubIP={0}&discoveryUrl={1}/Discovery.svc&susChannel={2}&password=PASSWORD_PLACEHOLDER";
        protected override void Activated()
        {
            base.Activated();
            
            // Reuse a known hub address; only look it up over Wi-Fi status when none is stored.
            if (string.IsNullOrEmpty(GlobalState.ActiveRemoteIPAddress))
            {
                SetIPAddress();
            }
            else
            {
                LaunchMSSetup();
            }
        }

        public void SetIPAddress()
        {
            UIStateHelper.ShowBusy();

            RemoteCommunicator.GetWifiStatusCompleted += RemoteCommunicator_GetWifiStatusCompleted;
            RemoteCommunicator.BeginGetWifiNetworkStatus();
        }

        protected virtual void RemoteCommunicator_GetWifiStatusCompleted(object sender, GetWifiStatusCompletedEventArgs e)
        {
            // Unsubscribe first so each BeginGetWifiNetworkStatus call is handled once and
            // repeated SetIPAddress calls don't stack handlers.
            RemoteCommunicator.GetWifiStatusCompleted -= RemoteCommunicator_GetWifiStatusCompleted;
            ClientSideLogger.Log(TargetOperation.MartiniSetupUIEvents, UserEventType.MouseLeftButtonUp, TargetType.StaticText, SubType.Debug,
                new NameValuePair() { Name = "comment", Value = "MobileSetupUIViewModel: GetWifiStatusCompleted" }
                );

            if (e != null && e.WifiNetwork != null)
            {
                GlobalState.ActiveRemoteIPAddress = e.WifiNetwork.IPAddress;
                ClientSideLogger.Log(TargetOperation.MartiniSetupUIEvents, UserEventType.MouseLeftButtonUp, TargetType.StaticText, SubType.Detail,
                    new NameValuePair() { Name = "comment", Value = "WiFiNetworksListViewModel: GetWifiStatusCompleted - IPAddress = " + e.WifiNetwork.IPAddress ?? string.Empty }
                    );

                // Marshal to the UI thread; HtmlPage calls in LaunchMSSetup must run there.
                SmartDispatcher.BeginInvoke(() =>
                {
                    // launch the MS lib scope from here
                    LaunchMSSetup();
                });
            }
            else if (RemoteCommunicator.ActiveUnit != null)
            {
                // No address yet but a unit is active: poll again. The handler was removed above,
                // so it is subscribed again for this retry's completion.
                SmartDispatcher.BeginInvoke(() =>
                {
                    RemoteCommunicator.GetWifiStatusCompleted += RemoteCommunicator_GetWifiStatusCompleted;
                    RemoteCommunicator.BeginGetWifiNetworkStatus();
                });
            }

            // Busy is hidden even while a retry is pending, so the UI doesn't stay blocked.
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Launches the MS Setup UI in an iFrame. The Ms UI is hosted in an ifram,
        /// on the HX UI. we pass on the necessary parameters to launch the MS.
        /// </summary>
        public void LaunchMSSetup()
        {
            try
            {
                string discoveryUrl = GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress");
                string susChannel = GlobalState.GetValue<string>("/martiniWeb/SUSChannel");

                // Placeholders fill in order: {0} hub IP, {1} discovery base address (the template
                // appends "/Discovery.svc"), {2} update channel. Values are inserted without URL
                // encoding.
                string slideURL = string.Format(m_MSLaunchLink, 
                    GlobalState.ActiveRemoteIPAddress,
                    discoveryUrl,
                    susChannel);

                ClientSideLogger.Log(TargetOperation.StartMartiniSetup, UserEventType.MouseLeftButtonUp, TargetType.StaticText, SubType.Inform,
                                     new NameValuePair { Name = "comment", Value = "MobileSetupUIViewModel: LaunchMSSetup" });
                ClientSideLogger.Log(TargetOperation.StartMartiniSetup, UserEventType.MouseLeftButtonUp, TargetType.StaticText, SubType.Inform,
                                     new NameValuePair { Name = "MSUrl", Value = slideURL });
                // Register the script funtion which will do ths rest of the UI switch.
                HtmlPage.RegisterScriptableObject("harmonySLapp", this);

                // Call the script function, 'launchMSSetup()' which gets resisted on the HX UI
                // harmonySLapp == HTML object which will be used to talk between HX UI and Silverlight

                if (GlobalState.GetValue<bool>("MH/MSLaunchFullScreen"))
                {
                    HtmlPage.Window.Invoke("launchFullMS", new object[] { slideURL });
                }
                else
                {
                    HtmlPage.Window.Invoke("launchMSSetup", new object[] { slideURL });
                }
            }
            catch (System.Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.StartMartiniSetup, UserEventType.MouseLeftButtonUp, TargetType.StaticText, SubType.Inform,
                                     new NameValuePair { Name = "comment", Value = "MobileSetupUIViewModel: LaunchMSSetup"});
                ClientSideLogger.Log(TargetOperation.StartMartiniSetup, UserEventType.MouseLeftButtonUp, TargetType.StaticText, SubType.Inform,
                                     new NameValuePair { Name = "ErrorMessage", Value = ex.Message });
                // Rethrow after logging so callers still see the failure.
                throw;
            }
        }

        [ScriptableMember]
        public void MSClosed()
        {
           // Called from page script, so work is moved onto the UI thread before touching state or
           // navigating.
           SmartDispatcher.BeginInvoke(()=> 
           {
                // Reset the state
                    GlobalState.SetValue("/martiniWeb/isGuided", false);

                    //Check if the new remote is added to an existing account
                    if (GlobalState.GetValue<bool>("/martiniWeb/account/IsReturningUserAddingRemote"))
                    {
                        // A returning user added a remote to an existing account, so household
                        // data must be fetched again.
                        GlobalState.SetValue("/martiniWeb/isHouseholdRetrieveRequired", true);
                    //Close flow to go main UI
                    this.Navigate("CloseFlow");
                }
                else
                {
                    this.Navigate("done");
                }
            });
        }
    }
}
