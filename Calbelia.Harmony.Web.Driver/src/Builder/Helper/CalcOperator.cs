/*
 * Four arithmetic operator members, numbered 0 to 3 in declaration order.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Helper
{
    public enum CalcOperator
    {
        Plus,

        Minors,

        Times,

        Divides
    }
}
