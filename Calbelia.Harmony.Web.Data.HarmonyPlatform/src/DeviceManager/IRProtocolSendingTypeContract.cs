namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    [System.Runtime.Serialization.DataContractAttribute(Name="IRProtocolSendingTypeContract", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContra" +
        "ct.GlobalDeviceData.Data.Protocol.Infrared")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum IRProtocolSendingTypeContract : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoCarrier = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HighFrequency = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IRDA = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RadioFrequency = 4,
    }
}
