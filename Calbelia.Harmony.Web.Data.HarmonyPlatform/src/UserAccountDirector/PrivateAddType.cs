namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PrivateAddType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Eng" +
        "ine.DeviceEntityEngine.Contracts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PrivateAddType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotApplicable = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DidYouMean = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoMatch = 2,
    }
}
