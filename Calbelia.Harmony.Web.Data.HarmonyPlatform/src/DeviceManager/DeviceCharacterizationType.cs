namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager
{
    /// <summary>
    /// DeviceCharacterizationType
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceCharacterizationType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Engine.Dev" +
        "iceEntityEngine.Contracts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum DeviceCharacterizationType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Full = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Partial = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TwoWayDevice = 2,
    }
}
