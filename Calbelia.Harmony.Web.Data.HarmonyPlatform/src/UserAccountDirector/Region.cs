namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Region", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Cont" +
        "racts.Data")]
    public enum Region : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Amr = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Emea = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Global = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Apac = 4,
    }
}
