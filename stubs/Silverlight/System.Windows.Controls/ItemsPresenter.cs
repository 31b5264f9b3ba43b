// Stand-in for Silverlight's ItemsPresenter: in an items control's template, the place of its item containers
// (they are its tree children).
using System.Collections.Generic;

namespace System.Windows.Controls
{
    public sealed partial class ItemsPresenter : FrameworkElement
    {
        internal override IEnumerable<DependencyObject> TreeChildren
        {
            get
            {
                for (DependencyObject d = TreeParent; d != null; d = d is UIElement ui ? ui.TreeParent : null)
                    if (d is ItemsControl owner)
                        return owner.ItemContainerGenerator.Containers;
                return new DependencyObject[0];
            }
        }
    }
}
