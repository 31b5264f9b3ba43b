/*
 * Distinguishes three activity setup flows; New, with value 0, is the default.
 */
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    public enum ActivitySetupFlow
    {
        New,
        Edit,
        Interaction
    }
}
