/*
 * Minimal class holding two string properties, K and V.
 */
namespace Calbelia.Harmony.Web.Library.Common
{
    public class KeyPair
    {
        public string K { get; set; }
        public string V { get; set; }
    }
}
