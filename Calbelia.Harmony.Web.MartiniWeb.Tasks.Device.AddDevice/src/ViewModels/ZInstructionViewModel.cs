/*
 * Drives one step of the add-device flow: Next, Cancel and a support link. On Next, if the active
 * remote qualifies, the busy indicator is shown and a status URI is built through a lazily created
 * RemoteUpdateManager. That URI receives a POST, and only when the upload completes does the busy
 * indicator hide and "next" navigation happen. A remote that does not qualify navigates at once.
 * Both link members read the same GlobalState key.
 */
using System;
using System.Linq;
using System.Net;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Newtonsoft.Json;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Providers;
using System.Windows.Browser;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    public class ZInstructionViewModel : ViewModel
    {
        /// <summary>
        /// Stays null until RemoteUpdateManager is first read or assigned.
        /// </summary>
        private RemoteUpdateManager m_RemoteUpdateManager;
        private const string SUS_PREVIEW_STREAM = "preview";
        private const string SUS_PREVIEW_SITE_STREAM = "previewsite";



        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }

        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        [Inject]
        public IWebCompileManager WebCompileManager { get; set; }

        [Inject]
        public RemoteCommunicator RemoteCommunicator { get; set; }
        

        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                // Builds the manager only on the first read and reuses it afterwards; a value
                // assigned through the setter is returned as is, and assigning null makes the next
                // read build a fresh one.
                return m_RemoteUpdateManager ?? (m_RemoteUpdateManager =
                                                 new RemoteUpdateManager(RemoteCommunicator, State, WebRemoteManager,
                                                                         WebUserAccountDirector, WebCompileManager,
                                                                         AccountManager, false));
            }
            set
            {
                m_RemoteUpdateManager = value;
            }
        }

        public void HandleNextClick()
        {
            var remote = GlobalState.ActiveRemote;

            // The request runs only when there is an active remote, its computed serial contains a
            // hyphen and the account has an Id; any other case skips the request and goes straight
            // to the next step.
            if (remote != null && remote.ComputedProductSerial.Contains("-") && GlobalState.Account.Id != null)
            {
                UIStateHelper.ShowBusy();
                // A preview mode of 20 or less selects the "preview" stream, so 20 gives "preview"
                // and 21 gives "previewsite".
                var susStreamType = GlobalState.GetValue<int>("/martiniWeb/previewMode") <= 20 ? SUS_PREVIEW_STREAM : SUS_PREVIEW_SITE_STREAM;
                var result = RemoteUpdateManager.GetSUSStreamStatusURI(String.Empty, FirmwareImageType.SUS, remote.SkinId.ToString(), remote.ComputedProductSerial, susStreamType);
                var client = new WebClient();
                client.Headers["Calbelia-SUS-Key"] = "YOUR_SUS_KEY";
                client.UploadStringCompleted += webClient_UploadStringCompleted;
                // The second argument is the request body, so the text "POST" is what gets
                // uploaded; the result arrives later in webClient_UploadStringCompleted.
                client.UploadStringAsync(new Uri(result), "POST");
            }
            else
            {
                Navigate("next");
            }
        }

        private void webClient_UploadStringCompleted(object sender, UploadStringCompletedEventArgs e)
        {
            // Ignores e.Error and the response, so a failed request still hides the busy indicator
            // and moves on; both UI calls are queued through the dispatcher.
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();
                Navigate("next");
            });
        }

        public void HandleCancelClick()
        {
            Navigate("cancel");
        }

        public void HandleSupportArticle()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                // Opens the configured support URL in a new browser window.
                HtmlPage.Window.Navigate(new Uri((GlobalState.GetValue<string>("/martiniweb/HarmonyExtenderSupportLink"))), "_blank");
            }
            );
        }

        public string HubExtenderSupportLinkText
        {
            get
            {
                // The raw URL is wrapped in an anchor tag with no href and fills the resource
                // text's first placeholder.
                return string.Format(Resources.ZScanView.HubExtenderSupportLinkText, "<a>" + GlobalState.GetValue<string>("/martiniweb/HarmonyExtenderSupportLink") + "</a>");
            }
        }
    }
}
