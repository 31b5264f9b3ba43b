/*
 * Backs an informational screen with links to a companion app in the Apple and Google stores.
 * Image paths are built from the asset path in global state, and StateListChanged refreshes the
 * store badge paths. The store buttons open the configured links in a new browser window, and
 * HandleOkClick leaves the screen with "done".
 */
using System;
using System.Globalization;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    public class NonMyHarmonyRemoteInfo : ViewModel
    {
        private string m_AppStorePath;
        private string m_GooglePlayPath;

        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        [Inject]
        public IWebAccountManager AccountManager { get; set; }

        public string ExpressImagePath
        {
            get
            {
                return string.Format("{0}Images/HarmonyExpress_400h.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
        }

        public string AppStorePath
        {
            get { return m_AppStorePath; }
            set
            {
                m_AppStorePath = value;
                RaisePropertyChanged("AppStorePath");
            }
        }

        public string GooglePlayPath
        {
            get { return m_GooglePlayPath; }

            set
            {
                m_GooglePlayPath = value;
                RaisePropertyChanged("GooglePlayPath");
            }
        }

        private bool m_IsReprovisionAlertPopupOpen;
        public bool IsReprovisionAlertPopupOpen
        {
            get
            {
                return m_IsReprovisionAlertPopupOpen;
            }
            set
            {
                m_IsReprovisionAlertPopupOpen = value;
                RaisePropertyChanged("IsReprovisionAlertPopupOpen");
            }
        }
        /// <summary>
        /// True only when /martiniWeb/previewMode is at least 30. Any exception from reading that
        /// value leaves it false.
        /// </summary>
        public bool ShowLaunchMSButtons
        {
            get
            {
                try
                {
                    if (GlobalState.GetValue<int>("/martiniWeb/previewMode") >= 30)
                        return true;
                }
                catch { }
                return false;
            }
        }
        /// <summary>
        /// Recomputes the badge paths whenever the state list changes, so a new asset path reaches
        /// the view through the setters' change notifications.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            string assetPath = GlobalState.GetValue<string>("/martiniWeb/assetPath");
            // The badge file name carries the current culture's name. For example, asset path "a/"
            // under en-US gives "a/Images/LocalizedBadgets/Appstore.en-US.png".
            AppStorePath = string.Format("{0}Images/LocalizedBadgets/Appstore.{1}.png", assetPath, CultureInfo.CurrentCulture);
            GooglePlayPath = string.Format("{0}Images/LocalizedBadgets/Gplay.{1}.png", assetPath, CultureInfo.CurrentCulture);
        }

        public void NavigateToGoogleStore()
        {
            // The link is followed only when the state holds a non-empty value, and "_blank" opens
            // it in a new browser window.
            if (!string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniWeb/expressappandroidlink")))
                System.Windows.Browser.HtmlPage.Window.Navigate(new Uri(GlobalState.GetValue<string>("/martiniWeb/expressappandroidlink").ToString()), "_blank");
        }

        public void NavigateToAppleStore()
        {
            // Same check and new-window behavior as the Google link, using the iTunes link key.
            if (!string.IsNullOrEmpty(GlobalState.GetValue<string>("/martiniWeb/expressappituneslink")))
                System.Windows.Browser.HtmlPage.Window.Navigate(new Uri(GlobalState.GetValue<string>("/martiniWeb/expressappituneslink").ToString()), "_blank");
        }

        public void HandleOkClick()
        {
            Navigate("done");
        }
    }
}
