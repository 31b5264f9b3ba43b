/*
 * Lists the states an activity can be in as a data contract enum, with members numbered by
 * position from 0.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
	/// <summary>
	/// The state is serialized by name, so renaming a member breaks existing data.
	/// </summary>
	[DataContract]
	public enum ActivityState
	{
		/// <summary>
		/// Setup is 0, so an ActivityState field that was never assigned reads as Setup.
		/// </summary>
		[EnumMember]
		Setup,
		[EnumMember]
		NonSetup,
		[EnumMember] ACTIVITY_STATE_ACTIVATED,
		[EnumMember] ACTIVITY_STATE_DELETED,
		[EnumMember] ACTIVITY_SUPPORTED,
		[EnumMember] Active,
		[EnumMember] Built,
		[EnumMember] ConfiguredGood,
		[EnumMember] Default,
		[EnumMember] Disabled,
		[EnumMember] Draft,
		[EnumMember] Enabled,
		[EnumMember] Favorite,
		[EnumMember] Hidden,
		[EnumMember] InSetUp,
		[EnumMember] Incomplete,
		[EnumMember] NeedsStepsAdded,
		[EnumMember] None,
		[EnumMember] Normal,
		[EnumMember] NotCurrent,
		[EnumMember] NotStarted,
		[EnumMember] Off,
		[EnumMember] On,
		[EnumMember] PreSetup,
		[EnumMember] Ready,
		[EnumMember] Started,
		[EnumMember] Tweaked,
		[EnumMember] Valid,
		[EnumMember] deleted,
		/// <summary>
		/// enabled and Enabled differ only by case but are separate members with separate numbers,
		/// and a serialized name must match one of them exactly.
		/// </summary>
		[EnumMember] enabled,
		[EnumMember] oneway
	}
}
