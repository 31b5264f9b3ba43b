namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StorageClass", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public enum StorageClass : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        STANDARD = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REDUCED_REDUNDANCY = 1,
    }
}
