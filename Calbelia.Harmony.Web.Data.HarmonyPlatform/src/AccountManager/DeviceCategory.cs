namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceCategory", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Comm" +
        "on.Contracts.Data")]
    public enum DeviceCategory : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Any = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AudioVideoReceiver = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetTopBox = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Television = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BluRayDvdPlayer = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompansionBox = 5,
    }
}
