// Stand-in for C1.Silverlight.C1DragDropManager (ComponentOne): drag sources and drop targets registered; a drag
// started (DoDragDrop, or the left button pressed on a source) raises DragStart. A drag that is not cancelled and
// is released over a registered target (or an element inside one: the host's PluginInput.Drag) raises DragEnter,
// DragOver and DragDrop with the target and the data DragStart set; released elsewhere, nothing is dropped. The
// markers sit on a canvas in a popup, as C1 places them (nothing is shown).
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace C1.Silverlight
{
    [Flags]
    public enum DragDropEffect { None = 0, Move = 1, Copy = 2, Link = 4, All = 7 }

    public partial class DragDropEventArgs : EventArgs
    {
        readonly MouseEventArgs _mouse;

        public DragDropEventArgs(UIElement dragSource, UIElement dropTarget, MouseEventArgs mouse, DragDropEffect effect)
        {
            DragSource = dragSource as FrameworkElement;
            DropTarget = dropTarget as FrameworkElement;
            _mouse = mouse;
            Effect = effect;
        }

        public FrameworkElement DragSource { get; private set; }

        public FrameworkElement DropTarget { get; private set; }

        /// <summary>What is dragged: set by a DragStart handler, handed on to the drop.</summary>
        public object Data { get; set; }

        public DragDropEffect Effect { get; set; }

        public bool Handled { get; set; }

        public bool Cancel { get; set; }

        public Point GetPosition(UIElement relativeTo)
        {
            return _mouse == null ? new Point() : _mouse.GetPosition(relativeTo);
        }
    }

    public delegate void DragDropEventHandler(object source, DragDropEventArgs e);

    public partial class C1DragDropManager
    {
        readonly Dictionary<UIElement, DragDropEffect> _sources = new Dictionary<UIElement, DragDropEffect>();
        readonly HashSet<UIElement> _targets = new HashSet<UIElement>();
        DragDropEventArgs _drag;

        static C1DragDropManager()
        {
            PluginInput.Released += over =>
            {
                foreach (C1DragDropManager m in new List<C1DragDropManager>(Dragging))
                    m.Release(over);
                Dragging.Clear();
            };
        }

        static readonly List<C1DragDropManager> Dragging = new List<C1DragDropManager>();

        public C1DragDropManager()
        {
            TargetMarker = new Border();
            SourceMarker = new Border();
            // as in C1, the markers sit on a canvas in a popup of their own
            var markers = new Canvas();
            markers.Children.Add(TargetMarker);
            markers.Children.Add(SourceMarker);
            new System.Windows.Controls.Primitives.Popup { Child = markers };
        }

        /// <summary>The mark shown over the target under the pointer (nothing is shown here).</summary>
        public Border TargetMarker { get; private set; }

        /// <summary>The mark shown over the source while dragging (nothing is shown here).</summary>
        public Border SourceMarker { get; private set; }

        public event DragDropEventHandler DragStart;
        public event DragDropEventHandler DragEnter;
        public event DragDropEventHandler DragOver;
        public event DragDropEventHandler DragLeave;
        public event DragDropEventHandler DragDrop;

        public void RegisterDragSource(UIElement source, DragDropEffect effect, ModifierKeys modifiers)
        {
            if (!_sources.ContainsKey(source))
            {
                source.MouseLeftButtonDown += OnSourceMouseLeftButtonDown;
            }
            _sources[source] = effect;
        }

        public void RegisterDropTarget(UIElement target, bool register)
        {
            if (register)
            {
                _targets.Add(target);
            }
            else
            {
                _targets.Remove(target);
            }
        }

        void OnSourceMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var source = (UIElement)sender;
            DoDragDrop(source, e, _sources[source]);
        }

        /// <summary>Starts dragging the source: raises DragStart, which may cancel it.</summary>
        public void DoDragDrop(UIElement source, MouseEventArgs e, DragDropEffect effect)
        {
            var args = new DragDropEventArgs(source, null, e, effect);
            if (DragStart != null)
            {
                DragStart(this, args);
            }
            if (!args.Cancel)
            {
                _drag = args;
                if (!Dragging.Contains(this))
                    Dragging.Add(this);
            }
        }

        /// <summary>The drag released over an element: dropped on the registered target at or above it.</summary>
        void Release(UIElement over)
        {
            DragDropEventArgs drag = _drag;
            _drag = null;
            UIElement target = over;
            while (target != null && !_targets.Contains(target))
                target = System.Windows.Media.VisualTreeHelper.GetParent(target) as UIElement;
            if (drag == null || target == null)
                return;
            var args = new DragDropEventArgs(drag.DragSource, target, null, drag.Effect) { Data = drag.Data };
            if (DragEnter != null)
                DragEnter(this, args);
            if (DragOver != null)
                DragOver(this, args);
            if (!args.Cancel && DragDrop != null)
                DragDrop(this, args);
        }
    }
}
