namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    [System.Runtime.Serialization.DataContractAttribute(Name="QuestionType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Man" +
        "ager.DeviceManager.Contracts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum QuestionType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BrandTypo = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModelTypo = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BrandModelTypo = 2,
    }
}
