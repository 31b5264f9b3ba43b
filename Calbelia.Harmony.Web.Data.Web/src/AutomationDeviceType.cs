/*
 * Data contract enum of automation device kinds. Each EnumMember has no Value, so members are
 * serialized under their exact, mixed-case names.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract]
    public enum AutomationDeviceType
    {
        [EnumMember]
        lamp,
        [EnumMember]
        thermostat,
        [EnumMember]
        fan,
        [EnumMember]
        blind,
        [EnumMember]
        alarm,
        [EnumMember]
        powerplug,
        [EnumMember]
        appliance,
        [EnumMember]
        sensor,
        [EnumMember]
        weatherStation,
        /// <summary>
        /// Capitalized where its neighbours are not, because a lowercase lock is a C# keyword that
        /// would need an @ prefix.
        /// </summary>
        [EnumMember]
        Lock,
        [EnumMember]
        dimmer,
        [EnumMember]
        unknown,
        [EnumMember] SmartDevice
    }
}
