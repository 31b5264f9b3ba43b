/*
 * Three user choices, where None is 0, so an unset value means None.
 */
namespace Calbelia.Harmony.Web.Data.Web.InfraredAnalysisManager
{
    public enum UserAction
    {
        None,
        Learn,
        Skip
    }
}
