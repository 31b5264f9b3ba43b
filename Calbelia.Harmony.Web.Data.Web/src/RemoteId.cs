/*
 * Adds no members to AbstractId; remote ids just get their own type.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public class RemoteId : AbstractId
    {
    }
}
