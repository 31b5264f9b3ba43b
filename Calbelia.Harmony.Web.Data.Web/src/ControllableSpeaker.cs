/*
 * Enum of speaker kinds. None is declared last, so it is not the default 0.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
	public enum ControllableSpeaker
	{
		Sonos,
		HEOS,
		None
	}
}
