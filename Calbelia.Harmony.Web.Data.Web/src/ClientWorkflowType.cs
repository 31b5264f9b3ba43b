/*
 * Enum of client workflow kinds. SingleTeach is 0, so it is the default.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public enum ClientWorkflowType
    {
        SingleTeach,
        AddDevice
    }
}
