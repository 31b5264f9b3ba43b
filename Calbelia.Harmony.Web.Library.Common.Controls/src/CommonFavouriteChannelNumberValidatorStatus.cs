/*
 * Lists the outcomes a favourite channel number check can report.
 */
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    public enum CommonFavouriteChannelNumberValidatorStatus
    {
        Valid,
        CommandDoesNotExist,
        StartsWithInvalidCharacter
    }
}
