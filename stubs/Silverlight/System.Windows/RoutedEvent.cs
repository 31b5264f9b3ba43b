// Stand-in for Silverlight's RoutedEvent and UIElement.AddHandler/RemoveHandler: an event identity, and the
// handlers an element keeps for it; RaiseEvent calls them (the events that libraries such as the Toolkit's
// drag and drop define).
using System.Collections.Generic;

namespace System.Windows
{
    public sealed partial class RoutedEvent
    {
        internal RoutedEvent(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }
    }

    public partial class UIElement
    {
        Dictionary<RoutedEvent, List<Delegate>> _routedHandlers;

        public void AddHandler(RoutedEvent routedEvent, Delegate handler, bool handledEventsToo)
        {
            if (_routedHandlers == null)
                _routedHandlers = new Dictionary<RoutedEvent, List<Delegate>>();
            List<Delegate> list;
            if (!_routedHandlers.TryGetValue(routedEvent, out list))
                _routedHandlers[routedEvent] = list = new List<Delegate>();
            list.Add(handler);
        }

        public void RemoveHandler(RoutedEvent routedEvent, Delegate handler)
        {
            List<Delegate> list;
            if (_routedHandlers != null && _routedHandlers.TryGetValue(routedEvent, out list))
                list.Remove(handler);
        }

        internal void RaiseEvent(RoutedEvent routedEvent, RoutedEventArgs e)
        {
            List<Delegate> list;
            if (_routedHandlers == null || !_routedHandlers.TryGetValue(routedEvent, out list))
                return;
            foreach (Delegate handler in list.ToArray())
                handler.DynamicInvoke(this, e);
        }
    }
}
