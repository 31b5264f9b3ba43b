using System;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
	/// <summary>
	/// A bit set of ports that can be combined with bitwise OR. Remote is 0 and so cannot be tested
	/// with HasFlag, because every value contains it.
	/// </summary>
	[Flags]
	public enum ControlPort
	{
		[EnumMember]
		Remote=0,
		[EnumMember]
		HubInternal=1,
		[EnumMember]
		HubBlaster1=2,
		[EnumMember]
		HubBlaster2=4,
		/// <summary>
		/// 7 is HubInternal, HubBlaster1 and HubBlaster2 together (1|2|4). No port uses the value
		/// 8, so HubBlaster3 starts at 16.
		/// </summary>
		[EnumMember]
		HubAndMiniBlasters=7,
		[EnumMember]
		HubBlaster3=16,
		[EnumMember]
		HubBlaster4=32,
		[EnumMember]
		HubBlaster5=64,
		[EnumMember]
		HubBlaster6=128,
		[EnumMember] Ir,
		/// <summary>
		/// An IP device that the hub found on the network is controlled by the hub itself.
		/// </summary>
		[EnumMember]
		HarmonyDiscovery = HubInternal
	}
}
