namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System;
    using System.CodeDom.Compiler;

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="KeyboardLayoutType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contract" +
        "s.Data")]
    public enum KeyboardLayoutType {
        
        [EnumMemberAttribute()]
        Undefined = 0,

        [EnumMemberAttribute()]
        QWERTY = 1,

        [EnumMemberAttribute()]
        QWERTZ = 2,

        [EnumMemberAttribute()]
        AZERTY = 3,
    }
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="SecurityDirector.ISecurity")]
    public interface ISecurity {
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        DateTime EndPing(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        BuildInfo EndBuildInfo(System.IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action="http://tempuri.org/ISecurity/GetUserAuthToken", ReplyAction="http://tempuri.org/ISecurity/GetUserAuthTokenResponse")]
        System.IAsyncResult BeginGetUserAuthToken(string email, string password, System.AsyncCallback callback, object asyncState);
        
        UserAuthTokenResponse EndGetUserAuthToken(System.IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/ISecurity/GetAuthenticatedUserAuthToken", ReplyAction = "http://tempuri.org/ISecurity/GetAuthenticatedUserAuthTokenResponse")]
        System.IAsyncResult BeginGetAuthenticatedUserAuthToken(long accountId, System.AsyncCallback callback, object asyncState);

        UserAuthTokenResponse EndGetAuthenticatedUserAuthToken(System.IAsyncResult result);

        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISecurity/CreateUserAccount", ReplyAction="http://tempuri.org/ISecurity/CreateUserAccountResponse")]
        [FaultContractAttribute(typeof(FaultDetail), Action="http://tempuri.org/ISecurity/CreateUserAccountFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contract" +
            "s.Data.Error")]
        System.IAsyncResult BeginCreateUserAccount(CreateAccountRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateAccountResponse EndCreateUserAccount(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISecurity/LogoutUser", ReplyAction="http://tempuri.org/ISecurity/LogoutUserResponse")]
        System.IAsyncResult BeginLogoutUser(System.AsyncCallback callback, object asyncState);
        
        void EndLogoutUser(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISecurity/IsLoggedIn", ReplyAction="http://tempuri.org/ISecurity/IsLoggedInResponse")]
        System.IAsyncResult BeginIsLoggedIn(System.AsyncCallback callback, object asyncState);
        
        bool EndIsLoggedIn(System.IAsyncResult result);

        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISecurity/LoginUser", ReplyAction="http://tempuri.org/ISecurity/LoginUserResponse")]
        System.IAsyncResult BeginLoginUser(string email, string password, string customCredential, bool isPresistent, System.AsyncCallback callback, object asyncState);
        
        LoginResponse EndLoginUser(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISecurity/Impersonate", ReplyAction="http://tempuri.org/ISecurity/ImpersonateResponse")]
        System.IAsyncResult BeginImpersonate(string token, System.AsyncCallback callback, object asyncState);
        
        void EndImpersonate(System.IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/ISecurity/LoginForHubSetup", ReplyAction = "http://tempuri.org/ISecurity/LoginForHubSetupResponse")]
        System.IAsyncResult BeginLoginForHubSetup(string authToken, System.AsyncCallback callback, object asyncState);

        LoginResponse EndLoginForHubSetup(System.IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/ISecurity/LoginWithEmailToken", ReplyAction = "http://tempuri.org/ISecurity/LoginWithEmailTokenResponse")]
        System.IAsyncResult BeginLoginWithEmailToken(string authToken, System.AsyncCallback callback, object asyncState);

        LoginResponse EndLoginWithEmailToken(System.IAsyncResult result);

        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISecurity/SendPasswordResetMail", ReplyAction="http://tempuri.org/ISecurity/SendPasswordResetMailResponse")]
        System.IAsyncResult BeginSendPasswordResetMail(string destination, string documentUri, string assetsUriBase, string resetPageUri, System.AsyncCallback callback, object asyncState);
        
        int EndSendPasswordResetMail(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISecurity/ResetPassword", ReplyAction="http://tempuri.org/ISecurity/ResetPasswordResponse")]
        System.IAsyncResult BeginResetPassword(string token, string password, System.AsyncCallback callback, object asyncState);
        
        int EndResetPassword(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISecurity/AuthorizeOnHousehold", ReplyAction="http://tempuri.org/ISecurity/AuthorizeOnHouseholdResponse")]
        [FaultContractAttribute(typeof(FaultDetail), Action="http://tempuri.org/ISecurity/AuthorizeOnHouseholdFaultDetailFault", Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contract" +
            "s.Data.Error")]
        System.IAsyncResult BeginAuthorizeOnHousehold(HouseholdRequest householdRequest, System.AsyncCallback callback, object asyncState);
        
        LoginResponse EndAuthorizeOnHousehold(System.IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action="http://tempuri.org/ISecurity/InitiateLogin", ReplyAction="http://tempuri.org/ISecurity/InitiateLoginResponse")]
        System.IAsyncResult BeginInitiateLogin(string email, string token, System.AsyncCallback callback, object asyncState);
        
        LoginResponse EndInitiateLogin(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern = true, Action="http://tempuri.org/ISecurity/ValidateEmailOrAccount", ReplyAction="http://tempuri.org/ISecurity/ValidateEmailOrAccountResponse")]
        System.IAsyncResult BeginValidateEmailOrAccount(GeneralUserRequest userDetails, System.AsyncCallback callback, object asyncState);
        
        GeneralUserResponse EndValidateEmailOrAccount(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISecurity/SignUp", ReplyAction="http://tempuri.org/ISecurity/SignUpResponse")]
        System.IAsyncResult BeginSignUp(SignUpRequest signUpRequest, System.AsyncCallback callback, object asyncState);
        
        CreateAccountResponse EndSignUp(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISecurity/SignIn", ReplyAction="http://tempuri.org/ISecurity/SignInResponse")]
        System.IAsyncResult BeginSignIn(SignInRequest signInRequest, System.AsyncCallback callback, object asyncState);

        LoginResponse EndSignIn(System.IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/ISecurity/SignIn2", ReplyAction = "http://tempuri.org/ISecurity/SignIn2Response")]
        System.IAsyncResult BeginSignIn2(SignIn2Request signInRequest, System.AsyncCallback callback, object asyncState);

        LoginResponse EndSignIn2(System.IAsyncResult result);

        [OperationContractAttribute(AsyncPattern = true, Action="http://tempuri.org/ISecurity/GetUserInfo", ReplyAction="http://tempuri.org/ISecurity/GetUserInfoResponse")]
        System.IAsyncResult BeginGetUserInfo(UserInfoRequest request, System.AsyncCallback callback, object asyncState);
        
        UserInfoResult EndGetUserInfo(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern = true, Action="http://tempuri.org/ISecurity/GetADLDSUserDetails", ReplyAction="http://tempuri.org/ISecurity/GetADLDSUserDetailsResponse")]
        System.IAsyncResult BeginGetADLDSUserDetails(GeneralUserRequest userDetails, System.AsyncCallback callback, object asyncState);
        
        GeneralADUserDetails EndGetADLDSUserDetails(System.IAsyncResult result);
    }
}
