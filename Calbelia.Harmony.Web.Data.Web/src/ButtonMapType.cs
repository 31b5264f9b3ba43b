/*
 * Members number from 0 in order, e.g. ModeCable is 2.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
	public enum ButtonMapType
	{
		NoSetting,
		ModeTV,
		ModeCable,
		ModeDVD,
		ModeAux,
		Root,
		Aux,
		Cable,
		Dvd,
		Undefined
	}
}
