namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    [System.Runtime.Serialization.DataContractAttribute(Name="LearnedCommandStatus", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Co" +
        "ntracts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum LearnedCommandStatus : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Learned = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Skipped = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotYetLearned = 3,
    }
}
