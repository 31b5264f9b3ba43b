// Stand-in for Silverlight's System.IO.IsolatedStorage.IsolatedStorageSettings: the settings are kept in
// memory for the life of the process.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.IO.IsolatedStorage
{
    public sealed partial class IsolatedStorageSettings : IDictionary<string, object>
    {
        static readonly IsolatedStorageSettings application = new IsolatedStorageSettings();
        static readonly IsolatedStorageSettings site = new IsolatedStorageSettings();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings { get { return application; } }

        public static IsolatedStorageSettings SiteSettings { get { return site; } }

        public void Save()
        {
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
