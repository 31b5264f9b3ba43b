namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PowerType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contra" +
        "cts.Data")]
    public enum PowerType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discrete = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Toggle = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manual = 3,
    }
}
