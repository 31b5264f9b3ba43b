/*
 * Data contract enum whose members carry explicit numbers, so each name keeps a fixed value, e.g.
 * ModeCable is 5 and Root is 999.
 */
using System.Runtime.Serialization;
namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public enum ButtonMapType {
        [EnumMember]NoSetting = 0,
        [EnumMember]ModeTV = 1,
        [EnumMember]ModeDVR = 2,
        [EnumMember]ModeDVD = 3,
        [EnumMember]ModeAux = 4,
        [EnumMember]ModeCable = 5,
        [EnumMember]Root = 999
    }
}
