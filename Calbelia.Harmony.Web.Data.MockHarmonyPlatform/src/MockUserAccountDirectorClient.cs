/*
 * Stands in for the user account director client by implementing IUserAccountDirectorClient and
 * declaring the completion events its asynchronous calls report through. SubmitUserDataLogsAsync
 * ignores the data it is given and raises SubmitUserDataLogsCompleted synchronously, before it
 * returns, reporting success and echoing the caller's state object. A caller must attach its
 * handler before making the call, because a completion raised with no subscriber is simply
 * dropped.
 */
namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;

    public partial class MockUserAccountDirectorClient : IUserAccountDirectorClient
    {
        /// <summary>
        /// Each call raises its completion event at once; see the calls in
        /// MockUserAccountDirectorClient.Calls.cs.
        /// </summary>
        public event EventHandler<PingCompletedEventArgs> PingCompleted;
        
        /// <summary>
        /// Handlers of this event get plain AsyncCompletedEventArgs, so they can read only Error,
        /// Cancelled and UserState, with no result value.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> SaveActivitiesCompleted;
        
        public event EventHandler<AsyncCompletedEventArgs> SubmitUserDataLogsCompleted;

        public event EventHandler<SimpleGetActivitiesCompletedEventArgs> SimpleGetActivitiesCompleted;

        /// <summary>
        /// Forwards null as userState, so handlers of this overload always see UserState as null.
        /// </summary>
        public void SubmitUserDataLogsAsync(AccountId accountId, ObservableCollection<ClientUserDataLog> clientUserDataLogs, string userEmail, int logType)
        {
            this.SubmitUserDataLogsAsync(accountId, clientUserDataLogs, userEmail, logType, null);
        }

        /// <summary>
        /// accountId, clientUserDataLogs, userEmail and logType are never read, so null, empty or
        /// duplicate inputs never cause a failure here.
        /// </summary>
        public void SubmitUserDataLogsAsync(AccountId accountId, ObservableCollection<ClientUserDataLog> clientUserDataLogs, string userEmail, int logType, object userState)
        {
            // With no subscriber the call does nothing, and no completion is kept for a handler
            // attached later.
            if (this.SubmitUserDataLogsCompleted != null) 
            {
                // Arguments are error null, cancelled false and the given state; for example,
                // passing "batch1" gives the handler args.Error == null and args.UserState ==
                // "batch1".
                var args = new AsyncCompletedEventArgs(null, false, userState);
                // The handler runs inside this call on the caller's thread, so code after
                // SubmitUserDataLogsAsync runs only once the handler has finished, and an
                // exception thrown by the handler reaches the caller.
                this.SubmitUserDataLogsCompleted(this, args);
            }
        }

        public event EventHandler<GetProductCapabilitiesCompletedEventArgs> GetProductCapabilitiesCompleted;

        public event EventHandler<GetHouseholdProductsCompletedEventArgs> GetHouseholdProductsCompleted;

        public event EventHandler<AddRemoteCompletedEventArgs> AddRemoteCompleted;

        public event EventHandler<AddRemoteToAccountCompletedEventArgs> AddRemoteToAccountCompleted;

        public event EventHandler<MigrateDevicesAndActivitiesCompletedEventArgs> MigrateDevicesAndActivitiesCompleted;

        public event EventHandler<SecureSearchUserCompletedEventArgs> SecureSearchUserCompleted;

        public event EventHandler<GetGlobalRemoteCompletedEventArgs> GetGlobalRemoteCompleted;

        public event EventHandler<GetRemoteSettingsCompletedEventArgs> GetRemoteSettingsCompleted;

        public event EventHandler<UpdateDevicesCompletedEventArgs> UpdateDevicesCompleted;

        public event EventHandler<OnTextingDeviceChangedCompletedEventArgs> OnTextingDeviceChangedCompleted;

        public event EventHandler<GetAccountsProductsCompletedEventArgs> GetAccountsProductsCompleted;

        public event EventHandler<MigrateEasyZapperAccountCompletedEventArgs> MigrateEasyZapperAccountCompleted;

        public event EventHandler<GetEasyZapperAccountDetailsCompletedEventArgs> GetEasyZapperAccountDetailsCompleted;

        public event EventHandler<SaveRemoteSettingsCompletedEventArgs> SaveRemoteSettingsCompleted;

        /// <summary>
        /// Like SaveActivitiesCompleted, this event and RegisterSuccessfulSyncCompleted carry only
        /// success, cancellation and state.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> ReplaceUserDeviceCompleted;

        public event EventHandler<UpdateDeviceCommandsCompletedEventArgs> UpdateDeviceCommandsCompleted;

        public event EventHandler<AsyncCompletedEventArgs> RegisterSuccessfulSyncCompleted;

        public event EventHandler<GetRecommendedActivitiesCompletedEventArgs> GetRecommendedActivitiesCompleted;

        public event EventHandler<PutCapabilitiesCompletedEventArgs> PutCapabilitiesCompleted;

        public event EventHandler<GetActivityTypesAndRolesCompletedEventArgs> GetActivityTypesAndRolesCompleted;

        public event EventHandler<GetActivityRolesCompletedEventArgs> GetActivityRolesCompleted;

        public event EventHandler<GetSmartTVMenuNamesCompletedEventArgs> GetSmartTVMenuNamesCompleted;

        public event EventHandler<GetActivityTypeRolesCompletedEventArgs> GetActivityTypeRolesCompleted;

        public event EventHandler<GetCustomerSupportPolicyByAccountIdCompletedEventArgs> GetCustomerSupportPolicyByAccountIdCompleted;

        public event EventHandler<GetCustomerSupportPolicyForAccountIdsCompletedEventArgs> GetCustomerSupportPolicyForAccountIdsCompleted;
    }
}
