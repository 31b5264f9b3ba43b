namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    [System.Runtime.Serialization.DataContractAttribute(Name="SegmentType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Dat" +
        "aContract.GlobalDeviceData.Data.Protocol.Infrared")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SegmentType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IRSegment = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CodeSegment = 1,
    }
}
