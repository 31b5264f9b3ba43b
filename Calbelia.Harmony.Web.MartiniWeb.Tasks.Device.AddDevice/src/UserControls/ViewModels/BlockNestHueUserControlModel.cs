/*
 * Backs a Silverlight view that points the user to the mobile app. On each activation it builds
 * culture-specific store badge paths. It also fills the header and instruction texts from resource
 * format strings, using the name of the device stored under the temporary add-device state key.
 * Store links are read from global state once, when the instance is created, and open in a new
 * browser window. The OK action records a flag in global state before navigating away.
 */
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using System;
using System.Globalization;
using Calbelia.Harmony.Web.MartiniWeb.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class BlockNestHueUserControlModel : ViewModel
    {
      
        private string m_AppStorePath;
        private string m_GooglePlayPath;
        private string m_UserInfo;
        private string m_Step2Info;
        private string m_AddNestHeader;
        /// <summary>
        /// Both store links are read only when the object is constructed, not on activation, so a
        /// later change to these global values is not seen by this instance.
        /// </summary>
        private string googlepath = GlobalState.GetValue<string>("/martiniWeb/harmonyappandroidlink").ToString();
        private string itunespath = GlobalState.GetValue<string>("/martiniWeb/harmonyappituneslink").ToString();

        public string AppStorePath
        {
            get
            {
                return m_AppStorePath;
            }
            set
            {
                m_AppStorePath = value;
                RaisePropertyChanged("AppStorePath");
            }
        }

        public string GooglePlayPath
        {
            get
            {
                return m_GooglePlayPath;
            }
            set
            {
                m_GooglePlayPath = value;
                RaisePropertyChanged("GooglePlayPath");
            }
        }

        public string UserInfo
        {
            get
            {
                return m_UserInfo;
            }
            set
            {
                m_UserInfo = value;
                RaisePropertyChanged("UserInfo");
            }
        }

        public string Step2Info
        {
            get
            {
                return m_Step2Info;
            }
            set
            {
                m_Step2Info = value;
                RaisePropertyChanged("Step2Info");
            }
        }

        public string AddNestHeader
        {
            get
            {
                return m_AddNestHeader;
            }
            set
            {
                m_AddNestHeader = value;
                RaisePropertyChanged("AddNestHeader");
            }
        }

        protected override void Activated()
        {
            base.Activated();
            // CultureInfo formats as its name, so under culture en-US the badge path becomes
            // {assetPath}Images/LocalizedBadgets/Appstore.en-US.png, which means one image is
            // expected per culture.
            AppStorePath = string.Format("{0}Images/LocalizedBadgets/Appstore.{1}.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"), CultureInfo.CurrentCulture);
            GooglePlayPath = string.Format("{0}Images/LocalizedBadgets/Gplay.{1}.png", GlobalState.GetValue<string>("/martiniWeb/assetPath"), CultureInfo.CurrentCulture);
            // When no device is stored under this key, the three texts below are formatted with an
            // empty name instead of failing.
            var device = GlobalState.GetValue<Data.Web.Device>("/temp/addDevice");
            UserInfo = string.Format(AddNestThermostatView.InfoText, (device == null ? "" : device.Name));
            AddNestHeader = string.Format(AddNestThermostatView.HeaderText, (device == null ? "" : device.Name));
            Step2Info = string.Format(AddNestThermostatView.Step2Text, (device == null ? "" : device.Name));
        }

        protected override void Deactivated()
        {
            base.Deactivated();
        }

        public void NavigateToGoogleStore()
        {
            // An empty or missing link leaves the page as it is; a present one opens through the
            // "_blank" target, so the Silverlight page stays loaded.
            if (!string.IsNullOrEmpty(googlepath))
            {
                HtmlPage.Window.Navigate(new Uri(googlepath), "_blank");
            }
        }

        public void NavigateToAppleStore()
        {
            if (!string.IsNullOrEmpty(itunespath))
            {
                HtmlPage.Window.Navigate(new Uri(itunespath), "_blank");
            }
        }

        public void HandleOKClick()
        {
            // The flag is set before Navigate so it is already in global state when navigation to
            // the route runs.
            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage",true);
            Navigate("addnest_cancel");
        }
    }
}
