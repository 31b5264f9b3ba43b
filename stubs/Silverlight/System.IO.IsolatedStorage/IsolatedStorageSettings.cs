// Stand-in for Silverlight's System.IO.IsolatedStorage.IsolatedStorageSettings: the settings are kept on disk in
// the plug-in's store in the user's folder (LocalApplicationData/Silverlight/is, one folder per site of the page),
// read by each program (Application) when it first asks for them and written by Save, as the plug-in writes
// them: the values' types on the first line, then the DataContractSerializer's XML of the dictionary.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Browser;
using System.Xml;

namespace System.IO.IsolatedStorage
{
    public sealed partial class IsolatedStorageSettings : IDictionary<string, object>
    {
        static IsolatedStorageSettings application, site;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly string path;
        readonly Application program;

        public static IsolatedStorageSettings ApplicationSettings { get { return Open(ref application, "ApplicationSettings"); } }

        public static IsolatedStorageSettings SiteSettings { get { return Open(ref site, "SiteSettings"); } }

        /// <summary>The plug-in's store for the page's site (its scheme, host and port) in the user's folder.</summary>
        public static string StoreFolder(Uri page)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Silverlight", "is", page.Scheme + "_" + page.Host + "_" + page.Port);
        }

        static IsolatedStorageSettings Open(ref IsolatedStorageSettings settings, string name)
        {
            string path = Path.Combine(StoreFolder(HtmlPage.Document.DocumentUri), name);
            if (settings == null || settings.program != Application.Current || settings.path != path)
                settings = new IsolatedStorageSettings(path);
            return settings;
        }

        IsolatedStorageSettings(string path)
        {
            this.path = path;
            program = Application.Current;
            if (!File.Exists(path))
                return;
            try
            {
                string text = File.ReadAllText(path);
                int line = text.IndexOf('\n');
                Type[] types = text.Substring(0, line).Split('\t').Select(t => Type.GetType(t, false)).Where(t => t != null).ToArray();
                using (XmlReader xml = XmlReader.Create(new StringReader(text.Substring(line + 1))))
                    values = (Dictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>), types).ReadObject(xml);
            }
            catch (Exception e) when (e is IOException || e is SerializationException || e is XmlException || e is ArgumentException)
            {
                // a store that can't be read holds nothing
            }
        }

        /// <summary>
        /// The settings reach the disk only through this method in this stub, unlike Silverlight,
        /// which also writes them when the application shuts down, so values set without a call to
        /// Save are lost.
        /// </summary>
        public void Save()
        {
            Type[] types = values.Values.Where(v => v != null).Select(v => v.GetType()).Distinct().ToArray();
            var text = new StringWriter();
            text.Write(string.Join("\t", types.Select(t => t.AssemblyQualifiedName)) + "\n");
            using (XmlWriter xml = XmlWriter.Create(text))
                new DataContractSerializer(typeof(Dictionary<string, object>), types).WriteObject(xml, values);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                string written = path + "." + Guid.NewGuid().ToString("N");
                File.WriteAllText(written, text.ToString());
                File.Move(written, path, true);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new IsolatedStorageException(e.Message);
            }
        }

        public bool Contains(string key)
        {
            return values.ContainsKey(key);
        }

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public ICollection<string> Keys { get { return values.Keys; } }

        public ICollection<object> Values { get { return values.Values; } }

        public int Count { get { return values.Count; } }

        public bool IsReadOnly { get { return false; } }

        public void Add(string key, object value)
        {
            values.Add(key, value);
        }

        public bool ContainsKey(string key)
        {
            return values.ContainsKey(key);
        }

        public bool Remove(string key)
        {
            return values.Remove(key);
        }

        public bool TryGetValue(string key, out object value)
        {
            return values.TryGetValue(key, out value);
        }

        public void Clear()
        {
            values.Clear();
        }

        void ICollection<KeyValuePair<string, object>>.Add(KeyValuePair<string, object> item)
        {
            ((ICollection<KeyValuePair<string, object>>)values).Add(item);
        }

        bool ICollection<KeyValuePair<string, object>>.Contains(KeyValuePair<string, object> item)
        {
            return ((ICollection<KeyValuePair<string, object>>)values).Contains(item);
        }

        void ICollection<KeyValuePair<string, object>>.CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<string, object>>)values).CopyTo(array, arrayIndex);
        }

        bool ICollection<KeyValuePair<string, object>>.Remove(KeyValuePair<string, object> item)
        {
            return ((ICollection<KeyValuePair<string, object>>)values).Remove(item);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }
}
