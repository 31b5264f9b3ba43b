namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager
{
    /// <summary>
    /// Device State
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceState", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Dat" +
        "a")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum DeviceState : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Setup = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSetup = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Archived = 3,
    }
}
