namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityState", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Ac" +
        "tivity")]
    public enum ActivityState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Setup = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonSetup = 1,
    }
}
