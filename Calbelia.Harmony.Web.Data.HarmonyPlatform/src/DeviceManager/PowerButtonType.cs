namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    [System.Runtime.Serialization.DataContractAttribute(Name="PowerButtonType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Co" +
        "ntracts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PowerButtonType : int {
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
