using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// A dictionary whose members are safe to call from several threads.
    /// </summary>
    public interface ISynchronizedDictionary<TKey, TValue>
    {
        TValue this[TKey key] { get; set; }
        void Add(TKey key, TValue value);
        bool Remove(TKey key);
        bool ContainsKey(TKey key);
        void Clear();
        ReadOnlyCollection<TKey> Keys { get; }
        ReadOnlyCollection<TValue> Values { get; }
    }
}
