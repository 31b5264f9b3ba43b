namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSyncStatusResult", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Service" +
        "s.DataContract.RemoteInventory")]
    public enum GetSyncStatusResult : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successful = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Waiting = 3,
    }
}
