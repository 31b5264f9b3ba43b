namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="OperationType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data" +
        ".AmazonS3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum OperationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PutObjectInline = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeleteObject = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListBucket = 2,
    }
}
