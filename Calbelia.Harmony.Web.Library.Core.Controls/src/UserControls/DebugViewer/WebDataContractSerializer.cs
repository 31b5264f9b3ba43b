using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.DebugViewer
{
    /// <summary>
    /// Reads back a state saved as data contract XML: the root element names the saved object's
    /// type and each i:type attribute a type of a value under it, both in the data contract
    /// convention (the element or type name in "http://schemas.datacontract.org/2004/07/" plus the
    /// CLR namespace). The types found are added to knownTypes, which the caller keeps for the next
    /// file.
    /// </summary>
    public static class WebDataContractSerializer
    {
        private const string ContractNamespace = "http://schemas.datacontract.org/2004/07/";
        private const string InstanceNamespace = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// Returns null for empty data or a root type that no loaded assembly holds; XML that does
        /// not match the type throws SerializationException.
        /// </summary>
        public static object Deserialize(byte[] data, ref List<Type> knownTypes)
        {
            if (data == null || data.Length == 0)
                return null;

            XDocument document;
            try
            {
                document = XDocument.Load(new MemoryStream(data));
            }
            catch (XmlException exc)
            {
                throw new SerializationException(exc.Message, exc);
            }

            Type rootType = FindType(document.Root.Name);
            if (rootType == null)
                return null;

            foreach (XAttribute typeAttribute in document.Descendants().Attributes(XName.Get("type", InstanceNamespace)))
            {
                string[] parts = typeAttribute.Value.Split(':');
                string prefix = parts.Length == 2 ? parts[0] : string.Empty;
                XNamespace ns = typeAttribute.Parent.GetNamespaceOfPrefix(prefix) ?? XNamespace.None;
                Type known = FindType(ns + parts[parts.Length - 1]);
                if (known != null && !knownTypes.Contains(known))
                    knownTypes.Add(known);
            }

            var serializer = new DataContractSerializer(rootType, knownTypes);
            return serializer.ReadObject(new MemoryStream(data));
        }

        private static Type FindType(XName name)
        {
            if (!name.NamespaceName.StartsWith(ContractNamespace))
                return null;
            string fullName = name.NamespaceName.Substring(ContractNamespace.Length) + "." + name.LocalName;
            return AppDomain.CurrentDomain.GetAssemblies()
                            .Select(assembly => assembly.GetType(fullName, false))
                            .FirstOrDefault(type => type != null);
        }
    }
}
