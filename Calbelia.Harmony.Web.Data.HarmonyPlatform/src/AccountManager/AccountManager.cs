namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    using System;
    using System.Collections.ObjectModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetupRatingCommentCategoryType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Dat" +
        "a")]
    public enum SetupRatingCommentCategoryType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnlineSetup = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteControlDesign = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlOfDevices = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomerService = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Documentation = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BasicSetup = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="KeyboardLayoutType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Dat" +
        "a")]
    public enum KeyboardLayoutType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QWERTY = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QWERTZ = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AZERTY = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AccountManager.IAccountManager")]
    public interface IAccountManager {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/Impersonate", ReplyAction="http://tempuri.org/IAccountManager/ImpersonateResponse")]
        System.IAsyncResult BeginImpersonate(string token, System.AsyncCallback callback, object asyncState);
        
        void EndImpersonate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/GetMyAccount", ReplyAction="http://tempuri.org/IAccountManager/GetMyAccountResponse")]
        System.IAsyncResult BeginGetMyAccount(System.AsyncCallback callback, object asyncState);
        
        Account EndGetMyAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/CreateNewAccountInHousehold", ReplyAction="http://tempuri.org/IAccountManager/CreateNewAccountInHouseholdResponse")]
        System.IAsyncResult BeginCreateNewAccountInHousehold(bool contactMe, System.AsyncCallback callback, object asyncState);
        
        Account EndCreateNewAccountInHousehold(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/CreateNewAccountInMyHousehold", ReplyAction="http://tempuri.org/IAccountManager/CreateNewAccountInMyHouseholdResponse")]
        System.IAsyncResult BeginCreateNewAccountInMyHousehold(System.AsyncCallback callback, object asyncState);
        
        Account EndCreateNewAccountInMyHousehold(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/RemoveAccountFromHousehold", ReplyAction="http://tempuri.org/IAccountManager/RemoveAccountFromHouseholdResponse")]
        System.IAsyncResult BeginRemoveAccountFromHousehold(AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        RemoveAccountFromHouseholdResult EndRemoveAccountFromHousehold(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/UpdatePasswordByPasswordAnswer", ReplyAction="http://tempuri.org/IAccountManager/UpdatePasswordByPasswordAnswerResponse")]
        System.IAsyncResult BeginUpdatePasswordByPasswordAnswer(string email, string password, string passwordAnswer, System.AsyncCallback callback, object asyncState);
        
        bool EndUpdatePasswordByPasswordAnswer(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/UpdatePasswordByOldPassword", ReplyAction="http://tempuri.org/IAccountManager/UpdatePasswordByOldPasswordResponse")]
        System.IAsyncResult BeginUpdatePasswordByOldPassword(string email, string oldPassword, string newPassword, SocialIdentity socialIdentity, System.AsyncCallback callback, object asyncState);
        
        bool EndUpdatePasswordByOldPassword(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/UpdatePasswordQuestionAndAnswer", ReplyAction="http://tempuri.org/IAccountManager/UpdatePasswordQuestionAndAnswerResponse")]
        System.IAsyncResult BeginUpdatePasswordQuestionAndAnswer(string password, string newPasswordQuestion, string newPasswordAnswer, System.AsyncCallback callback, object asyncState);
        
        bool EndUpdatePasswordQuestionAndAnswer(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/GetPasswordQuestion", ReplyAction="http://tempuri.org/IAccountManager/GetPasswordQuestionResponse")]
        System.IAsyncResult BeginGetPasswordQuestion(string email, System.AsyncCallback callback, object asyncState);
        
        GetPasswordQuestionResult EndGetPasswordQuestion(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/AddSetupRating", ReplyAction="http://tempuri.org/IAccountManager/AddSetupRatingResponse")]
        System.IAsyncResult BeginAddSetupRating(byte rating, string comment, SetupRatingCommentCategoryType commentCategory, System.AsyncCallback callback, object asyncState);
        
        void EndAddSetupRating(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/GetMyHousehold", ReplyAction="http://tempuri.org/IAccountManager/GetMyHouseholdResponse")]
        System.IAsyncResult BeginGetMyHousehold(System.AsyncCallback callback, object asyncState);
        
        Household EndGetMyHousehold(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/GetHousehold", ReplyAction="http://tempuri.org/IAccountManager/GetHouseholdResponse")]
        System.IAsyncResult BeginGetHousehold(AccountHouseholdRequest accountHouseholdRequest, System.AsyncCallback callback, object asyncState);
        
        Household EndGetHousehold(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/StartSetupSession", ReplyAction="http://tempuri.org/IAccountManager/StartSetupSessionResponse")]
        System.IAsyncResult BeginStartSetupSession(string accountId, string client, string type, System.AsyncCallback callback, object asyncState);
        
        bool EndStartSetupSession(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/UpdateMyAccountProperties", ReplyAction="http://tempuri.org/IAccountManager/UpdateMyAccountPropertiesResponse")]
        System.IAsyncResult BeginUpdateMyAccountProperties(AccountProperties accountProperties, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateMyAccountProperties(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/UpdateAccountProperties", ReplyAction="http://tempuri.org/IAccountManager/UpdateAccountPropertiesResponse")]
        System.IAsyncResult BeginUpdateAccountProperties(AccountId accountId, AccountProperties accountProperties, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateAccountProperties(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/UpdateUserProperties", ReplyAction="http://tempuri.org/IAccountManager/UpdateUserPropertiesResponse")]
        System.IAsyncResult BeginUpdateUserProperties(UpdateUserPropertiesRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateUserProperties(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/SecureUpdateAccountProperties", ReplyAction="http://tempuri.org/IAccountManager/SecureUpdateAccountPropertiesResponse")]
        System.IAsyncResult BeginSecureUpdateAccountProperties(AccountId accountId, AccountProperties accountProperties, byte[] challenge, System.AsyncCallback callback, object asyncState);
        
        void EndSecureUpdateAccountProperties(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/SecureControllerHandshake", ReplyAction="http://tempuri.org/IAccountManager/SecureControllerHandshakeResponse")]
        System.IAsyncResult BeginSecureControllerHandshake(long nonce, System.AsyncCallback callback, object asyncState);
        
        HandshakeResponse EndSecureControllerHandshake(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/SecureControllerCreateAccount", ReplyAction="http://tempuri.org/IAccountManager/SecureControllerCreateAccountResponse")]
        System.IAsyncResult BeginSecureControllerCreateAccount(string serialNumber, string password, byte[] challenge, string sno, System.AsyncCallback callback, object asyncState);
        
        string EndSecureControllerCreateAccount(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/SecureControllerLogin", ReplyAction="http://tempuri.org/IAccountManager/SecureControllerLoginResponse")]
        System.IAsyncResult BeginSecureControllerLogin(string userName, string password, byte[] challenge, System.AsyncCallback callback, object asyncState);
        
        bool EndSecureControllerLogin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/GetRemoteContext", ReplyAction="http://tempuri.org/IAccountManager/GetRemoteContextResponse")]
        System.IAsyncResult BeginGetRemoteContext(string remoteId, System.AsyncCallback callback, object asyncState);
        
        RemoteContext EndGetRemoteContext(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/UpdateMyHousehold", ReplyAction="http://tempuri.org/IAccountManager/UpdateMyHouseholdResponse")]
        System.IAsyncResult BeginUpdateMyHousehold(Household household, System.AsyncCallback callback, object asyncState);
        
        bool EndUpdateMyHousehold(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/PutExternalAccountData", ReplyAction="http://tempuri.org/IAccountManager/PutExternalAccountDataResponse")]
        System.IAsyncResult BeginPutExternalAccountData(string source, string accountKey, string data, System.AsyncCallback callback, object asyncState);
        
        void EndPutExternalAccountData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/GetExternalAccountData", ReplyAction="http://tempuri.org/IAccountManager/GetExternalAccountDataResponse")]
        System.IAsyncResult BeginGetExternalAccountData(string source, string accountKey, System.AsyncCallback callback, object asyncState);
        
        string EndGetExternalAccountData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/CheckEmailAvailability", ReplyAction="http://tempuri.org/IAccountManager/CheckEmailAvailabilityResponse")]
        System.IAsyncResult BeginCheckEmailAvailability(string email, System.AsyncCallback callback, object asyncState);
        
        bool EndCheckEmailAvailability(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/GetEmailPreferences", ReplyAction="http://tempuri.org/IAccountManager/GetEmailPreferencesResponse")]
        System.IAsyncResult BeginGetEmailPreferences(string token, System.AsyncCallback callback, object asyncState);
        
        EmailPreferenceResponse EndGetEmailPreferences(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/SaveEmailPreferences", ReplyAction="http://tempuri.org/IAccountManager/SaveEmailPreferencesResponse")]
        System.IAsyncResult BeginSaveEmailPreferences(System.Collections.ObjectModel.ObservableCollection<EmailPreference> emailPreferences, string token, System.AsyncCallback callback, object asyncState);
        
        bool EndSaveEmailPreferences(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/UpdateUser", ReplyAction="http://tempuri.org/IAccountManager/UpdateUserResponse")]
        System.IAsyncResult BeginUpdateUser(byte[] data, System.AsyncCallback callback, object asyncState);
        
        bool EndUpdateUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/SecureRenameUser", ReplyAction="http://tempuri.org/IAccountManager/SecureRenameUserResponse")]
        System.IAsyncResult BeginSecureRenameUser(long accountId, CreateAccountRequest accountDetails, byte[] challenge, SocialIdentity socialIdentity, System.AsyncCallback callback, object asyncState);
        
        int EndSecureRenameUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAccountManager/ChangeClaims", ReplyAction="http://tempuri.org/IAccountManager/ChangeClaimsResponse")]
        System.IAsyncResult BeginChangeClaims(ChangeClaimRequest request, string email, System.AsyncCallback callback, object asyncState);
        
        void EndChangeClaims(System.IAsyncResult result);
    }

}
