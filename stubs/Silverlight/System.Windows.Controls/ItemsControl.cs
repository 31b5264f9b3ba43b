// Stand-in for Silverlight's ItemsControl: Items (or ItemsSource) held; each item gets its container
// (the item itself when it is an element, else a ContentPresenter or what the subclass makes), which is
// prepared with the item and the ItemTemplate (built per item, the item as its data context) and becomes a tree child.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;

namespace System.Windows.Controls
{
    public partial class ItemsControl : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ItemsControl), new PropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty ItemTemplateProperty =
            DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(ItemsControl), null);

        /// <summary>
        /// ItemsPanel is stored only: no panel is built from it, and the containers sit directly
        /// under the control or its template root. Silverlight hosts the containers in a panel made
        /// from this template.
        /// </summary>
        public static readonly DependencyProperty ItemsPanelProperty =
            DependencyProperty.Register("ItemsPanel", typeof(ItemsPanelTemplate), typeof(ItemsControl), null);

        /// <summary>
        /// DisplayMemberPath is stored only: PrepareContainerForItemOverride never reads it. In
        /// Silverlight it names the item property that each container shows.
        /// </summary>
        public static readonly DependencyProperty DisplayMemberPathProperty =
            DependencyProperty.Register("DisplayMemberPath", typeof(string), typeof(ItemsControl), null);

        readonly ItemCollection items = new ItemCollection();
        readonly ItemContainerGenerator generator = new ItemContainerGenerator();

        public ItemsControl()
        {
            items.Control = this;
        }

        /// <summary>The items: those added, or (when ItemsSource is set) a copy of the source's, kept in step.</summary>
        public ItemCollection Items { get { return items; } }

        public ItemContainerGenerator ItemContainerGenerator { get { return generator; } }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public ItemsPanelTemplate ItemsPanel
        {
            get { return (ItemsPanelTemplate)GetValue(ItemsPanelProperty); }
            set { SetValue(ItemsPanelProperty, value); }
        }

        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        /// <summary>The containers; in a built template, under its ItemsPresenter.</summary>
        internal override IEnumerable<DependencyObject> TreeChildren { get { return TemplateRoot != null ? new DependencyObject[] { TemplateRoot } : generator.Containers; } }

        protected virtual void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
        }

        protected virtual DependencyObject GetContainerForItemOverride()
        {
            return new ContentPresenter();
        }

        protected virtual bool IsItemItsOwnContainerOverride(object item)
        {
            return item is UIElement;
        }

        protected virtual void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            if (element == item)
                return;
            var presenter = element as ContentPresenter;
            var content = element as ContentControl;
            if (presenter != null)
            {
                presenter.Content = item;
                presenter.ContentTemplate = ItemTemplate;
            }
            else if (content != null)
            {
                content.Content = item;
                content.ContentTemplate = ItemTemplate;
            }
            var fe = element as FrameworkElement;
            if (fe != null)
                fe.DataContext = item;
        }

        protected virtual void ClearContainerForItemOverride(DependencyObject element, object item)
        {
        }

        internal void ItemInserted(int index, object item)
        {
            DependencyObject container = IsItemItsOwnContainerOverride(item) ? (DependencyObject)item : GetContainerForItemOverride();
            generator.Insert(index, item, container);
            AddLogicalChild(container);
            PrepareContainerForItemOverride(container, item);
            OnItemsChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        internal void ItemRemoved(int index, object item)
        {
            DependencyObject container = generator.RemoveAt(index);
            ClearContainerForItemOverride(container, item);
            RemoveLogicalChild(container);
            OnItemsChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        internal void ItemsCleared(List<object> old)
        {
            for (int i = old.Count - 1; i >= 0; i--)
            {
                DependencyObject container = generator.RemoveAt(i);
                ClearContainerForItemOverride(container, old[i]);
                RemoveLogicalChild(container);
            }
            OnItemsChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        void Refill()
        {
            items.Clear();
            if (ItemsSource != null)
                foreach (object o in ItemsSource)
                    items.Add(o);
        }

        static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (ItemsControl)d;
            var oldNotify = e.OldValue as INotifyCollectionChanged;
            if (oldNotify != null)
                oldNotify.CollectionChanged -= c.SourceChanged;
            var notify = e.NewValue as INotifyCollectionChanged;
            if (notify != null)
                notify.CollectionChanged += c.SourceChanged;
            // In this stub, Items stays writable while ItemsSource is set, and the next change of
            // the source refills it, losing items added by hand. Silverlight throws
            // InvalidOperationException when Items is changed while ItemsSource is in use.
            c.Refill();
        }

        /// <summary>
        /// Any change of the source, even a single Add, clears and refills Items, so every
        /// container is rebuilt and a Selector's selected item is set to null at the clear.
        /// Silverlight applies only the change that was reported.
        /// </summary>
        void SourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Refill();
        }
    }

    public sealed partial class ItemCollection : PresentationFrameworkCollection<object>
    {
        internal ItemsControl Control;

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            if (Control != null)
                Control.ItemInserted(index, item);
        }

        /// <summary>
        /// A replace reaches OnItemsChanged as a Remove followed by an Add, where Silverlight
        /// reports a single Replace.
        /// </summary>
        protected override void SetItem(int index, object item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            object old = this[index];
            base.RemoveItem(index);
            if (Control != null)
                Control.ItemRemoved(index, old);
        }

        protected override void ClearItems()
        {
            var old = new List<object>(this);
            base.ClearItems();
            if (Control != null)
                Control.ItemsCleared(old);
        }
    }

    /// <summary>Maps items to their containers.</summary>
    public sealed partial class ItemContainerGenerator
    {
        readonly List<object> items = new List<object>();
        readonly List<DependencyObject> containers = new List<DependencyObject>();

        internal IEnumerable<DependencyObject> Containers { get { return containers; } }

        internal void Insert(int index, object item, DependencyObject container)
        {
            items.Insert(index, item);
            containers.Insert(index, container);
        }

        internal DependencyObject RemoveAt(int index)
        {
            DependencyObject c = containers[index];
            items.RemoveAt(index);
            containers.RemoveAt(index);
            return c;
        }

        public DependencyObject ContainerFromItem(object item)
        {
            int i = items.IndexOf(item);
            return i < 0 ? null : containers[i];
        }

        public DependencyObject ContainerFromIndex(int index)
        {
            return index >= 0 && index < containers.Count ? containers[index] : null;
        }

        public int IndexFromContainer(DependencyObject container)
        {
            return containers.IndexOf(container);
        }

        public object ItemFromContainer(DependencyObject container)
        {
            int i = containers.IndexOf(container);
            return i < 0 ? DependencyProperty.UnsetValue : items[i];
        }
    }

    public sealed partial class ItemsPanelTemplate : FrameworkTemplate
    {
    }
}
