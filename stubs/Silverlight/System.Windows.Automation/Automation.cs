// Stand-in for Silverlight's UI automation as the program uses it: an element's automation peer
// (FrameworkElementAutomationPeer.FromElement / CreatePeerForElement) and the scroll pattern of a ScrollViewer,
// which scrolls it by lines (16 pixels) or pages (its viewport).
using System.Runtime.CompilerServices;
using System.Windows.Automation.Provider;
using System.Windows.Controls;

namespace System.Windows.Automation
{
    public enum ScrollAmount { LargeDecrement = 0, SmallDecrement = 1, NoAmount = 2, LargeIncrement = 3, SmallIncrement = 4 }
}

namespace System.Windows.Automation.Provider
{
    public partial interface IScrollProvider
    {
        bool HorizontallyScrollable { get; }

        bool VerticallyScrollable { get; }

        void Scroll(ScrollAmount horizontalAmount, ScrollAmount verticalAmount);
    }
}

namespace System.Windows.Automation.Peers
{
    public enum PatternInterface
    {
        Invoke = 0, Selection = 1, Value = 2, RangeValue = 3, Scroll = 4, ScrollItem = 5, ExpandCollapse = 6, Grid = 7,
        GridItem = 8, MultipleView = 9, Window = 10, SelectionItem = 11, Dock = 12, Table = 13, TableItem = 14, Toggle = 15, Transform = 16,
    }

    public abstract partial class AutomationPeer : DependencyObject
    {
        public virtual object GetPattern(PatternInterface patternInterface)
        {
            return null;
        }
    }

    public partial class FrameworkElementAutomationPeer : AutomationPeer
    {
        static readonly ConditionalWeakTable<UIElement, AutomationPeer> Peers = new ConditionalWeakTable<UIElement, AutomationPeer>();

        public FrameworkElementAutomationPeer(FrameworkElement owner)
        {
            Owner = owner;
        }

        public UIElement Owner { get; private set; }

        /// <summary>The peer made for the element before, or null.</summary>
        public static AutomationPeer FromElement(UIElement element)
        {
            AutomationPeer peer;
            return Peers.TryGetValue(element, out peer) ? peer : null;
        }

        /// <summary>The element's peer, made on first use.</summary>
        public static AutomationPeer CreatePeerForElement(UIElement element)
        {
            return Peers.GetValue(element, e =>
                e is ScrollViewer ? new ScrollViewerAutomationPeer((ScrollViewer)e)
                : e is FrameworkElement ? new FrameworkElementAutomationPeer((FrameworkElement)e) : null);
        }
    }

    public partial class ScrollViewerAutomationPeer : FrameworkElementAutomationPeer, IScrollProvider
    {
        const double LineSize = 16.0;

        public ScrollViewerAutomationPeer(ScrollViewer owner) : base(owner) { }

        ScrollViewer Viewer { get { return (ScrollViewer)Owner; } }

        public override object GetPattern(PatternInterface patternInterface)
        {
            return patternInterface == PatternInterface.Scroll ? this : base.GetPattern(patternInterface);
        }

        public bool HorizontallyScrollable { get { return Viewer.ScrollableWidth > 0; } }

        public bool VerticallyScrollable { get { return Viewer.ScrollableHeight > 0; } }

        /// <summary>
        /// Unlike the platform's peer, which throws when the viewer is disabled or when asked to
        /// scroll along an axis that cannot scroll, this stub adds the step to each offset without
        /// those checks.
        /// </summary>
        public void Scroll(ScrollAmount horizontalAmount, ScrollAmount verticalAmount)
        {
            Viewer.ScrollToHorizontalOffset(Viewer.HorizontalOffset + Step(horizontalAmount, Viewer.ViewportWidth));
            Viewer.ScrollToVerticalOffset(Viewer.VerticalOffset + Step(verticalAmount, Viewer.ViewportHeight));
        }

        static double Step(ScrollAmount amount, double page)
        {
            switch (amount)
            {
                case ScrollAmount.SmallIncrement: return LineSize;
                case ScrollAmount.SmallDecrement: return -LineSize;
                case ScrollAmount.LargeIncrement: return page;
                case ScrollAmount.LargeDecrement: return -page;
                default: return 0;
            }
        }
    }
}
