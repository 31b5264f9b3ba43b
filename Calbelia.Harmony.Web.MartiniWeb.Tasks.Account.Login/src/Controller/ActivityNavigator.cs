/*
 * Picks the next screen after a login or a failed auto-login by comparing the account's valid
 * device count with the product's device limit. The constructor registers one resolver for both
 * LoginView/login and InitialView/AutoLoginFailed, and the resolver ignores its StateList
 * argument. CanHandle admits only accounts that have a product and at least one device, and that
 * have either no synced remote or a single account in a device-type setup session. All state is
 * read from GlobalState at call time.
 */
using System;
using System.Linq;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Controller
{
    public class ActivityNavigator : CapabilityNavigator
    {
        /// <summary>
        /// Compared with both AccountTypeId and SetupSession.Type; CommonNavigator defines the same
        /// value separately.
        /// </summary>
        private const int DeviceAccountType = 1;
        public ActivityNavigator()
            : base(SupportedCapability.NotDefined)
        {
            Func<StateList, string> activityNavigationCriteria = c => GetNavigationBasedOnAccount();
            AddOverride("LoginView", "login", activityNavigationCriteria);
            AddOverride("InitialView", "AutoLoginFailed", activityNavigationCriteria);
        }

        private static string GetNavigationBasedOnAccount()
        {
            // Home wins first: more than one account with an active remote, or a synced remote on
            // a non-device account, unless the single-new-user case applies.
            if (((GlobalState.Accounts != null) && (GlobalState.Accounts.Count(a => a.ActiveRemote != null) > 1)) ||
                (GlobalState.Account.HasSyncedRemote && GlobalState.Account.AccountTypeId != DeviceAccountType
                 && !HasOneAccountInNewUserState()))
            {
                return "home";
            }
            // Devices pending removal count as valid, so a count above the limit sends the user
            // back to addDevices.
            if (GetValidDevicesCount() > GlobalState.Product.MaxDevicesPerAccount)
            {
                return "addDevices";
            }
            // For example, with a limit of 5 and exactly 5 valid devices the result is
            // addActivities, or addSlideOutKeyboardHookup when IsActiveRemoteHarmony800 is true.
            if (GetValidDevicesCount() == GlobalState.Product.MaxDevicesPerAccount)
            {
                if (GlobalState.IsActiveRemoteHarmony800())
                {
                    return "addSlideOutKeyboardHookup";
                }
                return "addActivities";
            }
            if (GlobalState.Account.Activities.Count > 0)
            {
                return "activitiesSummary";
            }
            return "addDevices";
        }

        private static int GetValidDevicesCount()
        {
            return GlobalState.Account.EntertainmentDevices.Count(dv => dv.State == (int)DeviceState.DeviceStateValid || dv.State == (int)DeviceState.DeviceStatePendingRemove);
        }

        protected override bool CanHandle(StateList stateList)
        {
            return PreConditionMet() && HasMyCapability();
        }

        private static bool PreConditionMet()
        {
            // Product is checked first, so HasMyCapability, which dereferences it, is reached only
            // when Product is non-null.
            return GlobalState.Product != null && (!GlobalState.Account.HasSyncedRemote || HasOneAccountInNewUserState()) &&
                GlobalState.Account.Devices.Count > 0;
        }

        private bool HasMyCapability()
        {
            return GlobalState.Product.HasCapability(m_supportedCapability);
        }

        private static bool HasOneAccountInNewUserState()
        {
            if (GlobalState.Accounts != null && GlobalState.Accounts.Count == 1 && GlobalState.Accounts.FirstOrDefault().SetupSession != null
                && GlobalState.Accounts.FirstOrDefault().SetupSession.Type == DeviceAccountType)
            {
                return true;
            }
            return false;
        }
    }
}
