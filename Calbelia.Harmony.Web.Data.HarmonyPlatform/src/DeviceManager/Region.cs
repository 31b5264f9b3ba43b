namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    [System.Runtime.Serialization.DataContractAttribute(Name="Region", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Co" +
        "ntracts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Region : int {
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
