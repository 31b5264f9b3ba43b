/*
 * Keeps one process-wide list of type and handler pairs. Subscribe appends, Unsubscribe removes
 * the earliest equal pair, and Publish copies the matching handlers under the lock and calls them
 * outside it. A pair matches when the message is an instance of its type, so a handler for a base
 * type also gets derived messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// Hands each published message to the handlers subscribed to its type, in the order they
    /// subscribed. A handler subscribed twice is called twice.
    /// </summary>
    public static class Messenger
    {
        private static readonly object m_lock = new object();
        private static readonly List<KeyValuePair<Type, Delegate>> m_handlers = new List<KeyValuePair<Type, Delegate>>();

        public static void Subscribe<T>(Action<T> handler) where T : MessageBase
        {
            lock (m_lock)
            {
                m_handlers.Add(new KeyValuePair<Type, Delegate>(typeof(T), handler));
            }
        }

        public static void Unsubscribe<T>(Action<T> handler) where T : MessageBase
        {
            lock (m_lock)
            {
                int index = m_handlers.FindIndex(h => h.Key == typeof(T) && Equals(h.Value, handler));
                if (index >= 0)
                {
                    m_handlers.RemoveAt(index);
                }
            }
        }

        public static void Publish<T>(T message) where T : MessageBase
        {
            List<Delegate> handlers;
            lock (m_lock)
            {
                handlers = m_handlers.Where(h => h.Key.IsInstanceOfType(message)).Select(h => h.Value).ToList();
            }

            // Handlers run on a copy, so a handler that subscribes or unsubscribes during Publish
            // changes only later publishes.
            foreach (Delegate handler in handlers)
            {
                handler.DynamicInvoke(message);
            }
        }
    }
}
