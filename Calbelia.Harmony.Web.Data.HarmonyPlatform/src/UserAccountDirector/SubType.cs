namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public enum SubType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACTIVITY_PERFORMED = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        API_Request = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        API_Response_Fail = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessOperation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Action = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActionAttempt = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Activity = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActivityOperations = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Activity_Creation = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApiAsyncCallException = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApiSyncCallException = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppFix = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Attempt = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Back = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Begin = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Button = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CUSTOM = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancel = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Click = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Clicked = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Client = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Comment = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Complete = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completed = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompletedOK = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completion = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Component = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Construct = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Continue = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Create = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreateAccount = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customize = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DATA = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DashboardStateChangeEventCaptureFlow = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DashboardStateChangeEventGenerationFlow = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataContractDeserializeError = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Debug = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeferredStart = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DesktopService = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DesktopServiceResponse = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Detail = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DevelopmentMode = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Device = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Done = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DumpCredentialsInUserParameters = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ELEVEN_NINE = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ERROR = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Empty = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        End = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorMessage = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorPopup = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exception = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAIL = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILED = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FILE = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fail = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fiesta = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlowStep = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FunctionSet = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        General = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GeneralException = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GeneralInformation = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Generic = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        H = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HCdevice = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HttpRequest = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INFO = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INIT_ROOT_ACTIVITY = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Info = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Inform = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Information = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Informational = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InitiatedFromDeferred = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid = 76,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidInput = 77,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invoke = 78,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Launch = 79,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Leave = 80,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Log = 81,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LogLevelError = 82,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manual = 83,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MartiniWeb = 84,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Message = 85,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Method = 86,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Method_Async = 87,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Miscellaneous = 88,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        N = 89,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NA = 90,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NavigateAway = 91,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 92,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 93,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotFound = 94,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperationStart = 95,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PAGE = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pageview = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pair = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProxyResourceGetCompleted = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RESPONSE = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ready = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reason = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteInteraction = 104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteInteractionCallback = 105,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteInteractionDefer = 106,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteResponse = 107,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Report = 108,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 109,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestDetails = 110,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestRouter = 111,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Requested = 112,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Response = 113,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResponseDetails = 114,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResponseReceived = 115,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rest = 116,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Result = 117,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Retrieve = 118,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReturnCommand = 119,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUCCESS = 120,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Save = 121,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Service = 122,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceCall = 123,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceCallCompleted = 124,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceCallFailure = 125,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceCallLog = 126,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceCallbackLog = 127,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceEnd = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceExceptionLog = 129,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceStart = 130,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Silverlight = 131,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SilverlightException = 132,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Start = 133,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartApiCall = 134,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Started = 135,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Starting = 136,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Status = 137,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stop = 138,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Succeeded = 139,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 140,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SyncComplete = 141,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SyncError = 142,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SyncStart = 143,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SysLog = 144,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        System = 145,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaskComplete = 146,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Text = 147,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Trace = 148,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        U = 149,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UI_COMPLETE = 150,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UI_START = 151,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USER_INPUT = 152,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unhandled = 153,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnknownError = 154,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unspecified = 155,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Updated = 156,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserDriven = 157,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Verbose = 158,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        View = 159,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WIDGET_RESPONSE = 160,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Web = 161,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebCommandResponse = 162,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebService = 163,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebServiceResponse = 164,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Xml = 165,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        address = 166,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        general = 167,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        normal = 168,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        touch = 169,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        unknown = 170,
    }
}
