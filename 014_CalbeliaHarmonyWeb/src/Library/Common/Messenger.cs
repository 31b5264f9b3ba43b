using System;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// Process-wide publish/subscribe of messages by their type: Publish hands the message, at
    /// once, to every handler subscribed for exactly that type.
    /// </summary>
    public static class Messenger
    {
        private static readonly Dictionary<Type, List<Delegate>> m_Handlers = new Dictionary<Type, List<Delegate>>();
        private static readonly object m_Lock = new object();

        public static void Subscribe<T>(Action<T> handler)
        {
            lock (m_Lock)
            {
                List<Delegate> handlers;
                if (!m_Handlers.TryGetValue(typeof(T), out handlers))
                {
                    handlers = new List<Delegate>();
                    m_Handlers[typeof(T)] = handlers;
                }
                handlers.Add(handler);
            }
        }

        /// <summary>
        /// Removes one subscription equal to the handler (same target and method).
        /// </summary>
        public static void Unsubscribe<T>(Action<T> handler)
        {
            lock (m_Lock)
            {
                List<Delegate> handlers;
                if (m_Handlers.TryGetValue(typeof(T), out handlers))
                {
                    handlers.Remove(handler);
                }
            }
        }

        /// <summary>
        /// Handlers run in the order they subscribed; a handler added or removed while the message
        /// is delivered takes effect from the next message.
        /// </summary>
        public static void Publish<T>(T message)
        {
            Delegate[] handlers;
            lock (m_Lock)
            {
                List<Delegate> list;
                if (!m_Handlers.TryGetValue(typeof(T), out list))
                {
                    return;
                }
                handlers = list.ToArray();
            }
            foreach (Action<T> handler in handlers)
            {
                handler(message);
            }
        }
    }
}
