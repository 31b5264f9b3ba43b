/*
 * Button definition kinds numbered 0 to 4, where only the first value is explicit and the rest
 * count up.
 */
namespace Calbelia.Harmony.Web.Data.Web.ProductManager
{
    public enum ButtonDefinitionType
    {
        NonModifiableButton = 0,
        FavoriteChannelButton,
        StandardButton,
        QuickPowerButton,
        ModeButton
    }
}
