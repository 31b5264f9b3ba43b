namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager
{


    /// <summary>
    /// The detect language Status.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="DetectLanguageStatus", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.Devi" +
        "ceManager.Contracts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum DetectLanguageStatus : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NeedMoreCommands = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoMatchFound = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoMoreCommandExist = 4,
    }
}
