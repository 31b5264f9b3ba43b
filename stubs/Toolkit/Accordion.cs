// Stand-in for the Silverlight Toolkit's Accordion and AccordionItem: a selector of headered items, the selected
// one expanded.
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    public partial class Accordion : Selector
    {
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            foreach (var item in e.RemovedItems)
            {
                // Only items that are themselves AccordionItems are marked. The Toolkit wraps
                // other data items in generated AccordionItem containers.
                var a = item as AccordionItem;
                if (a != null) a.IsSelected = false;
            }
            foreach (var item in e.AddedItems)
            {
                var a = item as AccordionItem;
                if (a != null) a.IsSelected = true;
            }
            base.OnSelectionChanged(e);
        }
    }

    public partial class AccordionItem : HeaderedContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(AccordionItem), new PropertyMetadata(false));

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
    }
}
