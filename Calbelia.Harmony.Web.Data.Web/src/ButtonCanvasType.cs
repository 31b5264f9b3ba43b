/*
 * Enum of button canvas kinds, numbered from 0 in declaration order.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public enum ButtonCanvasType
    {
        NonModifiableButton,
        FavoriteChannelButton,
        StandardButton,
		QuickPowerButton,
		ModeButton
    }
}
