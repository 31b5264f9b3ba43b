using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
	/// <summary>
	/// The state is serialized by name, so renaming a member breaks existing data.
	/// </summary>
	[DataContract]
	public enum ActivityState
	{
		[EnumMember]
		Setup,
		[EnumMember]
		NonSetup
	}
}
