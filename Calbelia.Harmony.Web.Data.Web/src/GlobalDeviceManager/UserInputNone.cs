/*
 * Another UserInput subtype with no members beyond what UserInput defines.
 */
namespace Calbelia.Harmony.Web.Data.Web.GlobalDeviceManager
{
    public class UserInputNone : UserInput
    {
    }
}
