/*
 * Reads assemblies out of a xap package stream. GetApplicationManifestDocument pulls
 * AppManifest.xaml from the package and parses it. LoadAssemblyFromXap and
 * LoadSateliteAssemblyFromXap walk the manifest's assembly entries and load each one through
 * LoadBinaryStream and AssemblyPart. LoadAssemblyFromXap sets the entry point assembly apart and
 * returns the names of the other named parts as dependencies. AppendGuidForXAPUri adds a fresh
 * query value to xap URIs, but only while the static AddGuidToXAPUri flag is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Resources;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Util
{
    public class PackageUtil
    {
        /// <summary>
        /// Static switch shared by every caller; AppendGuidForXAPUri leaves URIs unchanged while it
        /// is false.
        /// </summary>
        public static bool AddGuidToXAPUri { get; set; }

        public static void LoadSateliteAssemblyFromXap(Stream packageStream)
        {
            // Picks AssemblyPart elements that have a Source but no x:Name attribute, so named
            // parts are skipped here; a package with no manifest gives an empty document and the
            // loop does nothing.
            foreach (string item in GetApplicationManifestDocument(packageStream).Descendants((XNamespace)"http://schemas.microsoft.com/client/2007/deployment" + "AssemblyPart").Where(p => p.Attribute("Source") != null && p.Attribute((XNamespace)"http://schemas.microsoft.com/winfx/2006/xaml" + "Name") == null).Select(p => p.Attribute("Source").Value))
            {
                AssemblyPart assemblyPart = new AssemblyPart();
                Stream stream = LoadBinaryStream(packageStream, item);
                if (stream != null)
                { 
                    assemblyPart.Load(stream);
                }
            }
        }
        
        /// <summary>
        /// Loads the assembly from XAP.
        /// </summary>
        /// <param name="packageStream">The package stream.</param>
        public static AssemblyDependencyObject LoadAssemblyFromXap(Stream packageStream)
        {
            List<string> dependency = new List<string>();
            Assembly assemblyToRetrun = null;
            try
            {
                // Root is the Deployment element; an empty document from a missing manifest has a
                // null Root, so this line throws and the failure ends in the catch below.
                XElement appmanifest = GetApplicationManifestDocument(packageStream).Root;
                string entryPointAssemblyName = appmanifest.Attribute("EntryPointAssembly").Value;
                // Elements().Elements() reaches the grandchildren of the root, the assembly parts
                // inside its parts collection; each one is loaded whether or not it is named, and
                // one without a Source attribute throws.
                foreach (XElement item in appmanifest.Elements().Elements())
                {
                    string source = item.Attribute("Source").Value;
                    Stream source_stream = LoadBinaryStream(packageStream, source);
                    Assembly assembly = new AssemblyPart().Load(source_stream);
                    XAttribute name = item.Attribute("{http://schemas.microsoft.com/winfx/2006/xaml}Name");
                    // Parts without a name are loaded but neither returned nor listed; e.g. entry
                    // point A with named parts A and B returns A as the assembly and [B] as the
                    // dependency list.
                    if (name != null)
                    {
                        if (name.Value == entryPointAssemblyName)
                        { 
                            assemblyToRetrun = assembly; 
                        }
                        else
                        {
                            dependency.Add(name.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the manifest or loading a part is logged and replaced
                // by an ApplicationException carrying UIXAPLoadingError, so callers see that error
                // code rather than the first exception.
                ClientSideLogger.Log(TargetOperation.Load, UserEventType.Error, TargetType.View, SubType.Silverlight,
                                                 new NameValuePair() { Name ="Method: ", Value = "LoadAssemblyFromXap" },
                                                 new NameValuePair() { Name = "Inner exception message", Value = ex.Message },
                                                 new NameValuePair() { Name = "Stacktrace", Value = ex.StackTrace.ToString() });
                ApplicationException exception = new ApplicationException();
                exception.ErrorCode = CustomErrorCodes.UIXAPLoadingError;
                throw exception;
            }


            // The assembly stays null when no named part matches the entry point name.
            return new AssemblyDependencyObject(assemblyToRetrun, dependency);
        }

        public static string AppendGuidForXAPUri(string uriString)
        {
            // Only URIs whose lowercase form contains ".xap?" and not "&guid" are changed; e.g.
            // "a.xap?v=1" becomes "a.xap?v=1&guid=" plus a new guid, while "a.xap" or an already
            // tagged URI comes back as given.
            if (AddGuidToXAPUri)
            {
                //Append guid only
                if (uriString.ToLower().Contains(".xap?") && !(uriString.ToLower().Contains("&guid")))
                {
                    uriString = uriString + "&guid=" + Guid.NewGuid().ToString();
                }
            }

            return uriString;
        }

        private static Stream LoadBinaryStream(Stream packageStream, string source)
        {
            // Treats the package as a resource container and opens the part at the given relative
            // path inside it.
            return Application.GetResourceStream(new StreamResourceInfo(packageStream, "application/binary"), new Uri(source, UriKind.Relative)).Stream;
        }

        /// <summary>
        /// Location of the manifest relative to the package root.
        /// </summary>
        private static Uri appManifestUri = new Uri("AppManifest.xaml", UriKind.Relative);

        public static XDocument GetApplicationManifestDocument(Stream packageStream)
        {
            StreamResourceInfo apprManifest = Application.GetResourceStream(new StreamResourceInfo(packageStream, null), appManifestUri);

            // A package without a manifest yields an empty document instead of null, so
            // Descendants queries on it simply find nothing.
            if (apprManifest == null)
            {
                return new XDocument();
            }

            return XDocument.Parse(new StreamReader(apprManifest.Stream).ReadToEnd());
        }
    }
}
