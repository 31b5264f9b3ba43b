using System.Text.RegularExpressions;

namespace Calbelia.Harmony.Web.Data.Access
{
    public partial class WebUserAccountDirector
    {
        /// <summary>
        /// The platform's Json2 responses mark their property names with a trailing dash (the
        /// requests are written the same way, e.g. "accountId-"); the data contract serializers
        /// read the plain names, so the marker is taken off each name. Values are left as they are.
        /// </summary>
        private static string Json2toJsonConverter(string json2)
        {
            if (string.IsNullOrEmpty(json2))
                return json2;

            return Regex.Replace(json2, "\"((?:[^\"\\\\]|\\\\.)*?)-\"(\\s*):", "\"$1\"$2:");
        }
    }
}
