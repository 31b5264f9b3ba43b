/*
 * Declares a UserInput subtype that adds no members of its own.
 */
namespace Calbelia.Harmony.Web.Data.Web.GlobalDeviceManager
{
    public class InputNone : UserInput
    {
    }
}
