/*
 * Reads resources embedded in the assembly that holds this class, either as text or as raw bytes.
 * Every lookup goes through one assembly reference captured when the type is initialized.
 * LoadTextResourceByFileName scans GetResourceNames for the first manifest name containing the
 * given text and passes that full name to LoadTextResourceByFullName. Both full-name loaders
 * return null when the manifest has no stream under that name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Utility
{
    /// <summary>
    /// Only static members; the private constructor keeps instances from being created.
    /// </summary>
    public sealed class ResourceUtility
    {
        #region FIELDS

        /// <summary>
        /// Set once at type initialization; GetExecutingAssembly here yields the assembly
        /// containing ResourceUtility, so only that assembly's resources can be reached.
        /// </summary>
        static Assembly assembly = Assembly.GetExecutingAssembly();

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Construct new ResourceUtility Object
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "For completeness for singleton class")]
        private ResourceUtility()
        {
        }

        #endregion

        /// <summary>
        /// Get Text Resource
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "false positive.")]
        public static string LoadTextResourceByFullName(string resourceName)
        {
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                // A null stream means no resource has exactly this full name, and control falls
                // through to return null.
                if (stream != null)
                {
                    StreamReader reader = new StreamReader(stream);
                    string retVal = reader.ReadToEnd();
                    stream.Close();
                    reader.Close();
                    return retVal;
                }
            }

            return null;
        }

        /// <summary>
        /// Get Text Resource
        /// </summary>
        public static string LoadTextResourceByFileName(string fileName)
        {
            string[] resourceNames = ResourceUtility.GetResourceNames();
            string fullName = null;
            foreach (string name in resourceNames)
            {
                // Matches a substring anywhere in the name, and the first hit in the returned
                // order wins: "a.xml" would also match "x.a.xml.bak".
                if (StringUtility.GetIndexOf(name, fileName, 0) > -1)
                {
                    fullName = name;
                    break;
                }
            }

            // If nothing matched, fullName is still null here and is passed on unchanged.
            return LoadTextResourceByFullName(fullName);
        }

        /// <summary>
        /// Get Binary Resource
        /// </summary>
        public static byte[] LoadBinaryResource(string resourceName)
        {
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    BinaryReader reader = new BinaryReader(stream);
                    // Reads the whole stream in one call, using its length cast to int.
                    byte[] retVal = reader.ReadBytes((int)reader.BaseStream.Length);
                    stream.Close();
                    reader.Close();
                    return retVal;
                }
            }

            return null;
        }

        public static string[] GetResourceNames()
        {
            return assembly.GetManifestResourceNames();
        }
    }
}
