/*
 * Data contract enum of compiler architectures, serialized by name. Unknown is 0, so an unset
 * value reads as Unknown.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract]
    public enum CompilerArchitectureType 
    {
        [EnumMember]
        Unknown,        
        [EnumMember]
        ActivityCompiledController,
        [EnumMember]
        CompiledController,
        [EnumMember]
        SmartController
    }    
}
