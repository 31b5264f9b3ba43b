/*
 * Reports the host operating system by searching the text of Environment.OSVersion for the
 * substrings "Win" and "Mac". The search is case-sensitive, and the text is read again on every
 * property access.
 */
using System;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Common
{
    public class OsPlatformResolver
    {
        public const string WindowsPlatform = "Win";
        public const string MacPlatform = "Mac";

        public string OsPlatform
        {
            get
            {
                return Environment.OSVersion.ToString();
            }
        }

        public bool IsWindows
        {
            get
            {
                return OsPlatform.Contains(WindowsPlatform);
            }
        }

        public bool IsMac
        {
            get
            {
                return OsPlatform.Contains(MacPlatform);
            }
        }
    }
}
