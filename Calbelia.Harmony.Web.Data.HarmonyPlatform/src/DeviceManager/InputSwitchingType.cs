namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    [System.Runtime.Serialization.DataContractAttribute(Name="InputSwitchingType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Co" +
        "ntracts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum InputSwitchingType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discrete = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Toggle = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MenuDiscrete = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MenuToggle = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiMethod = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleInput = 6,
    }
}
