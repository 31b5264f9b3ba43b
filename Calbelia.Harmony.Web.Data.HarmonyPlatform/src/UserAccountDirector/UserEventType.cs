namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserEventType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public enum UserEventType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientSideEvent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KaSideEvent = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hp = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        APIRequest = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        API_START = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Action = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Application = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Browse = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BusFlow = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Click = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Clicked = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientOperationStarted = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompleteTask = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConsoleInitiated = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConsumerApplication = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Control = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Custom = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DOC_RCVD = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataEntry = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataModel = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Debug = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Details = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisplayPage = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisplayPanel = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dump = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ERROR = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Entry_Completion = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Event = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exception = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExecuteUserAction = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExecutionMessage = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Experience = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fail = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        General = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetServerResponseNotRecieved = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HandleException = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INFORMATION = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Impression = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Info = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Information = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Informational = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Init = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Input = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IntentStart = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InternalEvent = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyEvent = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Launched = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Loading = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LogUnexpectedInformation = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MARTINI_LOG = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MainAppLaunchStarted = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManualAnnotation = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Method = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MethodCall = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MountPageView = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MouseLeftButtonUp = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mutation = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Navigation = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NavigationTransition = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecfied = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotificationInfo = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnLoad = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Operation = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperationSystem = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PageAction = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PageLoad = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Press = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemotePeripheralConnectionStatus = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Response = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUCCESS = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SYSTEM = 76,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServerAPIRequest = 77,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Service = 78,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceCall = 79,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceInvoked = 80,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Start = 81,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartEvent = 82,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        State = 83,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        System = 84,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tap = 85,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaskAction = 86,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Trace = 87,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UI = 88,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UIAction = 89,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UIActivity = 90,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 91,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserAction = 92,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserActivity = 93,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserInteraction = 94,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserRequestStart = 95,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserStep = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        View = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Web = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        errorStart = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        newSetupWizard = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        system_event = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        unknown = 102,
    }
}
