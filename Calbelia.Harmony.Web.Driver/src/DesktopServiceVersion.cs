/*
 * Parses, compares and prints a version made of major, minor and tertiary integers plus a
 * free-form build string. Parsing accepts '.' or '_' as separators and wraps any failure in
 * DesktopServiceIgnoreException. IsHigherVersion ignores the build part, while Equals includes it.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace Calbelia.Harmony.Web.Driver
{
    public class DesktopServiceVersion
    {
        private const char ConstantVersionSeparator = '.';
        private const char ConstantVersionSeparatorAlternative = '_';

        /// <summary>
        /// Parts missing from the string keep these defaults, so a null input yields 0.0.0 with an
        /// empty build and "5" yields 5.0.0.
        /// </summary>
        public DesktopServiceVersion(string version)
        {
            Major = 0;
            Minor = 0;
            Tertiary = 0;
            Build = "";
            if (version != null) {
                try {
                    // Underscores become dots first, so "1_2_3_beta" and "1.2.3.beta" both give
                    // major 1, minor 2, tertiary 3 and build "beta"; tokens after the fourth are
                    // dropped.
                    version = version.Replace(ConstantVersionSeparatorAlternative, ConstantVersionSeparator);
                    string[] versionToken = version.Split(new char[] { ConstantVersionSeparator });
                    // Numeric parts are parsed with the current culture; an empty or non-numeric
                    // token, as in "1.x", raises FormatException, which is caught below.
                    Major = Convert.ToInt32(versionToken[0], CultureInfo.CurrentCulture);
                    if (versionToken.Length > 1) {
                        Minor = Convert.ToInt32(versionToken[1], CultureInfo.CurrentCulture);
                        if (versionToken.Length > 2) {
                            Tertiary = Convert.ToInt32(versionToken[2], CultureInfo.CurrentCulture);
                            if (versionToken.Length > 3) {
                                Build = versionToken[3];
                            }
                        }
                    }
                }
                catch (FormatException e) {
                    // FormatException is caught first so its message carries the normalized input;
                    // anything else, such as an overflow from a number too large for int, gets the
                    // generic message.
                    throw new DesktopServiceIgnoreException("Version format error: " + version, e);
                }
                catch (Exception ex) {
                    throw new DesktopServiceIgnoreException("DesktopServiceVersion error", ex);
                }
            }
        }

        public DesktopServiceVersion(int major, int minor, int tertiary, string build)
        {
            Major = major;
            Minor = minor;
            Tertiary = tertiary;
            Build = build;
        }

        /// <summary>
        /// Compares major, then minor, then tertiary, and returns true only when this version is
        /// strictly greater at the first part that differs. Parts compare as integers, so 1.10.0
        /// beats 1.9.9. Equal versions, a null argument and versions differing only in Build all
        /// give false.
        /// </summary>
        public bool IsHigherVersion(DesktopServiceVersion other)
        {
            if (other != null)
            {
                if (Major > other.Major)
                {
                    return true;
                }
                else if (Major == other.Major)
                {
                    if (Minor > other.Minor)
                    {
                        return true;
                    }
                    else if (Minor == other.Minor)
                    {
                        if (Tertiary > other.Tertiary)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This is an overload, not an override of Object.Equals, so it applies only when the
        /// argument's static type is this class; unlike IsHigherVersion, it also requires equal
        /// Build strings.
        /// </summary>
        public bool Equals(DesktopServiceVersion other)
        {
            if (Major == other.Major && Minor == other.Minor && Tertiary == other.Tertiary && Build == other.Build)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always joins with '.', so a version parsed from "1_2_3" prints as "1.2.3"; the build
        /// part and its separator appear only when Build is non-empty.
        /// </summary>
        public override String ToString()
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append(Major);
            buffer.Append(ConstantVersionSeparator);
            buffer.Append(Minor);
            buffer.Append(ConstantVersionSeparator);
            buffer.Append(Tertiary);
            if (Build.Length > 0)
            {
                buffer.Append(ConstantVersionSeparator);
                buffer.Append(Build);
            }
            return buffer.ToString();
        }

        public int Major
        {
            get;
            internal set;
        }

        public int Minor
        {
            get;
            internal set;
        }

        public int Tertiary
        {
            get;
            internal set;
        }
        public string Build
        {
            get;
            internal set;
        }
    }
}
