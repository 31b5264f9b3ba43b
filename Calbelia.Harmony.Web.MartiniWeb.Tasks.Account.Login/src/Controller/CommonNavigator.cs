/*
 * Supplies the fallback navigation for LoginView/login and InitialView/AutoLoginFailed. It walks a
 * fixed priority list of checks against GlobalState and returns the first navigation key that
 * matches. It adds no CanHandle override of its own and sits last in the chain built by
 * NavigationController.
 */
using System;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Controller
{
    public class CommonNavigator : NavigationChainOfResponsibility
    {
        private const int DeviceAccountType = 1;
        public CommonNavigator()
        {
            Func<StateList, string> commonNavigationCriteria = c => GetNavigationBasedOnAccount();
            AddOverride("LoginView", "login", commonNavigationCriteria);
            AddOverride("InitialView", "AutoLoginFailed", commonNavigationCriteria);
        }

        protected string GetNavigationBasedOnAccount()
        {
            // A null account raises ArgumentException before any other check, so every path needs
            // GlobalState.Account to be set.
            if (GlobalState.Account == null)
            {
                throw new ArgumentException("Account can not be null");
            }

            // A stored csOperation value overrides every other rule and is returned unchanged as
            // the navigation key.
            var virtualKeyboardOperation = GlobalState.GetValue<string>("/martiniweb/csOperation");
            if (virtualKeyboardOperation != null)
            {
                return virtualKeyboardOperation;
            }

            // Without an active remote the user starts at welcome, even before the home check
            // runs.
            if (GlobalState.ActiveRemote == null)
            {
                return "welcome";
            }

            if (((GlobalState.Accounts != null) && (GlobalState.Accounts.Count(a => a.ActiveRemote != null) > 1)) ||
                (GlobalState.Account.HasSyncedRemote && GlobalState.Account.AccountTypeId != DeviceAccountType && !HasOneAccountInNewUserState()))
            {
                return "home";
            }

            // Zero valid devices (valid or pending removal) leads to setupOverview.
            if (HasDevicesInAccount() && GetValidDevicesCount() == 0)
            {
                return "setupOverview";
            }

            // Reaching exactly MaxDevicesPerAccount returns csadddevice; a null Product skips this
            // check and falls through to addDevices.
            if (HasDevicesInAccount() && GlobalState.Product != null &&
                GetValidDevicesCount() == GlobalState.Product.MaxDevicesPerAccount)
            {
                return "csadddevice";
            }

            return "addDevices";
        }

        private static bool HasDevicesInAccount()
        {
            return GlobalState.Account != null && GlobalState.Account.Devices != null;
        }

        private static int GetValidDevicesCount()
        {
            return GlobalState.Account.EntertainmentDevices.Count(dv => dv.State == (int)DeviceState.DeviceStateValid || dv.State == (int)DeviceState.DeviceStatePendingRemove);
        }

        /// <summary>
        /// True only when exactly one account exists and its setup session has the device type,
        /// which exempts that account from the home redirect.
        /// </summary>
        private static bool HasOneAccountInNewUserState()
        {
            if (GlobalState.Accounts != null && GlobalState.Accounts.Count == 1 &&
                GlobalState.Accounts.FirstOrDefault().SetupSession != null &&
                GlobalState.Accounts.FirstOrDefault().SetupSession.Type == DeviceAccountType)
            {
                return true;
            }

            return false;
        }
    }
}
