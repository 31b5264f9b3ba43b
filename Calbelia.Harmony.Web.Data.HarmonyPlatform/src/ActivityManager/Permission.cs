namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Permission", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public enum Permission : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        READ = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WRITE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        READ_ACP = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WRITE_ACP = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FULL_CONTROL = 4,
    }
}
