/*
 * Supplies the text and image paths for a member-web info popup in the add-device flow, plus its
 * close and logout actions. When the base class reports a state list change, it rebuilds the title
 * and both image paths from resource format strings filled with global state values. Each property
 * setter raises a change notification so bound views refresh. Logout looks up the login controller
 * only when it is invoked.
 */
using System.Windows;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
   public class MemberWebInfoViewModel : ViewModel
    {
       #region Model fields
        private string m_SingleRemoteTitle;       
        private string m_MemberWebImage1;
        private string m_MemberWebImage2;
        #endregion
       #region Model properties

        public string SingleRemoteTitle
        {
            get
            {
                return m_SingleRemoteTitle;
            }
            set
            {
                m_SingleRemoteTitle = value;
                RaisePropertyChanged("SingleRemoteTitle");
            }
        }

        public string MemberWebImage1
        {
            get { return m_MemberWebImage1; }
            set
            {
                m_MemberWebImage1 = value;
                RaisePropertyChanged("MemberWebImage1");
            }
        }

        public string MemberWebImage2
        {
            get { return m_MemberWebImage2; }
            set
            {
                m_MemberWebImage2 = value;
                RaisePropertyChanged("MemberWebImage2");
            }
        }
        /// <summary>
        /// Stays null until HandleLogout assigns it, so it must not be read before that call.
        /// </summary>
        private LoginController LoginController { get; set; }
        #endregion

        #region Constructor
        public MemberWebInfoViewModel()
        {
        }
        #endregion

        /// <summary>
        /// Recomputes all three display values at once, so they track the latest account and asset
        /// settings.
        /// </summary>
        protected override void StateListChanged()
        {
            ResolveTitles();
        }

        protected void ResolveTitles()
        {
           
            // The title format gets the current account's remote name as its first argument and
            // the stored import email id as its second.
            SingleRemoteTitle = string.Format(Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.ErrorMessage3, GlobalState.GetRemoteName(GlobalState.Account),
                    GlobalState.GetValue<string>("/martiniweb/ImportEmailId"));
            // Both image paths take the same asset path value, each inserted into its own resource
            // format.
            MemberWebImage1 = string.Format(Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.MemberWebImage1_Path, GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            MemberWebImage2 = string.Format(Resources.Tasks_Devices_AddDevice_AuthentificationMemberWebDevices.MemberWebImage2_Path, GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }

        #region Public methods
        public void HandleClickHere()
        {
            // Holds no reference to the popup; it publishes a ClosePopup message with
            // CloseOnlyInfoMode set and leaves the closing to its subscribers.
            Messenger.Publish(new ClosePopup() { CloseOnlyInfoMode = true });
        }

        public void HandleLogout()
        {
            // Resolved at call time and cast, so a registration of another type throws here.
            LoginController = (LoginController)ServiceLocator.GetInstance().Get(typeof(LoginController));
            LoginController.Logout(true);

        }
        #endregion
    }
}
