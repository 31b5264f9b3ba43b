/*
 * LanguageCommandId is an empty subclass of AbstractId that adds no members.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public class LanguageCommandId : AbstractId
    {
    }
}
