/*
 * A dictionary wrapper in which each operation takes the same lock on syncRoot, so single calls
 * from different threads do not interleave. Keys and Values return read-only copies made under the
 * lock, so callers can enumerate them while other threads modify the dictionary. A sequence of
 * calls, such as ContainsKey followed by Add, is not atomic as a whole.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Common
{
    public class SynchronizedDictionary<TKey, TValue> : ISynchronizedDictionary<TKey, TValue>
    {
        protected Dictionary<TKey, TValue> innerCollection;
        /// <summary>
        /// This field is protected, so derived classes can lock on the same object.
        /// </summary>
        protected object syncRoot;

        public SynchronizedDictionary()
        {
            syncRoot = new object();
            innerCollection = new Dictionary<TKey,TValue>();
        }

        /// <summary>
        /// The comparer decides key equality for the indexer, Add, Remove and ContainsKey.
        /// </summary>
        public SynchronizedDictionary(IEqualityComparer<TKey> comparer)
        {
            syncRoot = new object();
            innerCollection = new Dictionary<TKey, TValue>(comparer);
        }

        public TValue this[TKey key]
        {
            get
            {
                lock (syncRoot)
                {
                    // Throws KeyNotFoundException for a missing key; the lock is still released.
                    return innerCollection[key];
                }
            }

            set
            {
                lock (syncRoot)
                {
                    // Adds a missing key or overwrites an existing one; Add below throws
                    // ArgumentException on a duplicate instead.
                    innerCollection[key] = value;
                }
            }
        }

        public void Add(TKey key, TValue value)
        {
            lock (syncRoot)
            {
                innerCollection.Add(key, value);
            }
        }

        public bool Remove(TKey key)
        {
            lock (syncRoot)
            {
                return innerCollection.Remove(key);
            }
        }

        public bool ContainsKey(TKey key)
        {
            lock (syncRoot)
            {
                // This is a linear scan over a snapshot that uses the dictionary's
                // comparer. Keys takes the same lock again, which is allowed because the lock is
                // reentrant.
                foreach (TKey k in this.Keys)
                {
                    if (innerCollection.Comparer.Equals(k, key))
                        return true;
                }

                return false;
            }
        }

        public void Clear()
        {
            lock (syncRoot)
            {
                innerCollection.Clear();
            }
        }

        public ReadOnlyCollection<TKey> Keys
        {
            get
            {
                lock (syncRoot)
                {
                    // Copying the keys means the lock is not held while callers enumerate the
                    // result.
                    return innerCollection.Keys.ToList().AsReadOnly();
                }
            }
        }

        public ReadOnlyCollection<TValue> Values
        {
            get
            {
                lock (syncRoot)
                {
                    return innerCollection.Values.ToList().AsReadOnly();
                }
            }
        }
    }
}
