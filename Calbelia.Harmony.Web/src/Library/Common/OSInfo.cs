using System;

namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// The name and version of the operating system the program runs on, for logs and for the
    /// checks that differ on a Mac ("Mac OS").
    /// </summary>
    public static class OSInfo
    {
        public static string OSName
        {
            get
            {
                OsPlatformResolver resolver = new OsPlatformResolver();
                if (resolver.IsMac || Environment.OSVersion.Platform == PlatformID.MacOSX)
                {
                    return "Mac OS";
                }

                if (resolver.IsWindows)
                {
                    return "Windows";
                }

                return Environment.OSVersion.Platform.ToString();
            }
        }

        public static string OSVersion
        {
            get { return Environment.OSVersion.Version.ToString(); }
        }
    }
}
