/*
 * A mutable name and value pair, with an IsPiiData flag that callers set alongside them.
 */
namespace Calbelia.Harmony.Web.Library.Common
{
    public class NameValuePair
    {
        public string Name
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }

        public bool IsPiiData
        {
            get;
            set;
        }
    }
}
