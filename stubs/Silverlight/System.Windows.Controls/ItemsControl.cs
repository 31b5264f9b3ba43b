// Stand-in for Silverlight's ItemsControl: Items (or ItemsSource) held; elements among them are tree children.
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

        public static readonly DependencyProperty DisplayMemberPathProperty =
            DependencyProperty.Register("DisplayMemberPath", typeof(string), typeof(ItemsControl), null);

        readonly ItemCollection items = new ItemCollection();

        public ItemsControl()
        {
            items.Owner = this;
        }

        /// <summary>The items: those added, or (when ItemsSource is set) a copy of the source's, kept in step.</summary>
        public ItemCollection Items { get { return items; } }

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

        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        internal override IEnumerable<DependencyObject> TreeChildren
        {
            get
            {
                foreach (object o in items)
                    if (o is DependencyObject)
                        yield return (DependencyObject)o;
            }
        }

        protected virtual void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
        }

        internal void RaiseItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            OnItemsChanged(e);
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
            c.Refill();
        }

        void SourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Refill();
        }
    }

    public sealed partial class ItemCollection : PresentationFrameworkCollection<object>
    {
        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            Changed(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        protected override void RemoveItem(int index)
        {
            object old = this[index];
            base.RemoveItem(index);
            Changed(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, old, index));
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        void Changed(NotifyCollectionChangedEventArgs e)
        {
            var owner = Owner as ItemsControl;
            if (owner != null)
                owner.RaiseItemsChanged(e);
        }
    }
}
