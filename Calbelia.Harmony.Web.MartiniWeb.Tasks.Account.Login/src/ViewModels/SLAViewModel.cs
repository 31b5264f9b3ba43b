/*
 * Supplies the text and links for a terms-of-use and privacy screen. SLATermsCheck fills the
 * check-box sentence with the terms and privacy labels. OpenPopupBrowserWindow resolves a key
 * through GetLink and hands the URL to ExternalBrowserWindowOpener. Activation and deactivation
 * only defer to the base view model.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using System;

using System.Windows.Browser;

using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using L = Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources.Tasks_Account_Login_SetupOverviewView;
using HP = Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources.Tasks_Account_Login_LoginView;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.ViewModels
{
    public class SLAViewModel : ViewModel
    {
        [Inject] public IRemoteCommunicator RemoteCommunicator;


        private LoginController LoginController { get; set; }

        public string SLATermsCheck
        {
            // Passes the terms label first and the privacy label second to the resource's format
            // string.
            get { return String.Format(HP.SLATermsCheck, HP.TermsOfUseText,HP.PrivatePolicyText); }
        }

        public void OpenPopupBrowserWindow(string windowKey)
        {
            ExternalBrowserWindowOpener.Open(GetLink(windowKey));
        }

       /// <summary>
       /// Each URL template receives the asset path as its first argument and the UI culture's
       /// two-letter language code as its second, e.g. "en" for en-US. Any key other than "_terms"
       /// or "_privacy" returns an empty string, which OpenPopupBrowserWindow then passes on
       /// unchanged.
       /// </summary>
       public string GetLink(string key)
        {
            string linkKey = string.Empty;
            switch (key)
            {
                case "_terms":
                    linkKey = String.Format(L.TermsUrl, GlobalState.GetValue<string>("/martiniWeb/assetPath"), System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
                    break;
                case "_privacy":
                    linkKey = String.Format(L.PrivacyUrl, GlobalState.GetValue<string>("/martiniWeb/assetPath"), System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
                    break;
            }
            return linkKey;
        }

       protected override void Activated()
        {
            base.Activated();
        }

       protected override void Deactivated()
        {
            base.Deactivated();
        }

       public void HandleCancelButtonClicked()
       {
       }
    }
}
