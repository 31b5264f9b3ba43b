namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataC" +
        "ontract.Activity")]
    public enum ActivityType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchTV = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchDvd = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlayGame = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListenToMusic = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Custom = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SurfWeb = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchNetflix = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MakeVideoCall = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchAppleTV = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchRoku = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PCTV = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmartTV = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchFireTV = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListenToSonos = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchApp = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListenToSpeaker = 16,
    }
}
