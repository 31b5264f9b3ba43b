// Stand-in for Silverlight's Selector, ListBox, ListBoxItem, ComboBox and ComboBoxItem: the selected item, index and
// value (SelectedValuePath) kept in step with the items, SelectionChanged raised on each change (after a TwoWay binding of
// the selected item wrote it back); a list box's items are shown in
// ListBoxItems, a combo box's in ComboBoxItems.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace System.Windows.Controls.Primitives
{
    public abstract partial class Selector : ItemsControl
    {
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(Selector), new PropertyMetadata(null, OnSelectedItemChanged));

        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(Selector), new PropertyMetadata(-1, OnSelectedIndexChanged));

        public static readonly DependencyProperty SelectedValueProperty =
            DependencyProperty.Register("SelectedValue", typeof(object), typeof(Selector), new PropertyMetadata(null, OnSelectedValueChanged));

        bool _syncing;

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>The selected item's property named by SelectedValuePath (the item itself without one); set, it
        /// selects the item of that value, once the items hold one.</summary>
        public object SelectedValue
        {
            get { return GetValue(SelectedValueProperty); }
            set { SetValue(SelectedValueProperty, value); }
        }

        /// <summary>
        /// In this stub, SelectedValuePath is a plain property, not a dependency property, so
        /// changing it neither can be bound nor updates SelectedValue. Silverlight registers it as
        /// SelectedValuePathProperty.
        /// </summary>
        public string SelectedValuePath { get; set; }

        object ValueOf(object item)
        {
            // This reads one public property of the item's runtime type by reflection, so a dotted
            // path or a name that type lacks makes GetProperty give null and the call throw.
            // Silverlight treats SelectedValuePath as a property path.
            return item == null || string.IsNullOrEmpty(SelectedValuePath) ? item : item.GetType().GetProperty(SelectedValuePath).GetValue(item, null);
        }

        static void OnSelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var s = (Selector)d;
            object match = s._syncing ? null : s.ItemList.FirstOrDefault(i => Equals(s.ValueOf(i), e.NewValue));
            if (match != null || !s._syncing && e.NewValue == null)
            {
                s.SelectedItem = match;
            }
        }

        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>The items shown: ItemsSource when set, else Items.</summary>
        internal IList<object> ItemList
        {
            get { return ItemsSource != null ? ItemsSource.Cast<object>().ToList() : Items.ToList(); }
        }

        static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var s = (Selector)d;
            if (s._syncing)
            {
                return;
            }
            var index = e.NewValue == null ? -1 : s.ItemList.IndexOf(e.NewValue);
            if (e.NewValue != null && index < 0)
            {
                // An item that is not in the list cannot be selected.
                s._syncing = true;
                s.SelectedItem = e.OldValue;
                s._syncing = false;
                return;
            }
            s._syncing = true;
            s.SelectedIndex = index;
            s._syncing = false;
            // raised once a TwoWay binding of the selected item has written it back (OnValueChanged), as the plug-in does
            s._selectionChangePending = true;
        }

        bool _selectionChangePending;

        internal override void OnValueChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnValueChanged(e);
            if (e.Property == SelectedItemProperty && _selectionChangePending)
            {
                _selectionChangePending = false;
                RaiseSelectionChanged(e.OldValue, e.NewValue);
            }
        }

        static void OnSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var s = (Selector)d;
            if (s._syncing)
            {
                return;
            }
            var items = s.ItemList;
            var index = (int)e.NewValue;
            if (index < -1 || index >= items.Count)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            var old = s.SelectedItem;
            s._syncing = true;
            s.SelectedItem = index < 0 ? null : items[index];
            s._syncing = false;
            if (!Equals(old, s.SelectedItem))
            {
                s.RaiseSelectionChanged(old, s.SelectedItem);
            }
        }

        void RaiseSelectionChanged(object removed, object added)
        {
            _syncing = true;
            SelectedValue = ValueOf(added);
            _syncing = false;
            OnSelectionChanged(new SelectionChangedEventArgs(
                removed == null ? new List<object>() : new List<object> { removed },
                added == null ? new List<object>() : new List<object> { added }));
        }

        protected virtual void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (SelectedItem != null && !ItemList.Contains(SelectedItem))
            {
                SelectedItem = null;
            }
            else if (SelectedItem == null && SelectedValue != null)
            {
                SelectedItem = ItemList.FirstOrDefault(i => Equals(ValueOf(i), SelectedValue));
            }
        }
    }
}

namespace System.Windows.Controls
{
    using System.Windows.Controls.Primitives;

    public enum SelectionMode { Single = 0, Multiple = 1, Extended = 2 }

    public partial class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems)
        {
            RemovedItems = removedItems;
            AddedItems = addedItems;
        }

        public IList AddedItems { get; private set; }

        public IList RemovedItems { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public partial class ListBox : Selector
    {
        /// <summary>
        /// SelectionMode is only stored here and read nowhere, so it limits nothing. In Silverlight
        /// it governs whether one item or several may be selected.
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty =
            DependencyProperty.Register("SelectionMode", typeof(SelectionMode), typeof(ListBox), new PropertyMetadata(SelectionMode.Single));

        bool _syncingItems;

        /// <summary>A change of SelectedItems (by code: a multiple selection) raises SelectionChanged.</summary>
        public ListBox()
        {
            var selected = new ObservableCollection<object>();
            selected.CollectionChanged += (s, e) =>
            {
                if (!_syncingItems)
                    OnSelectionChanged(new SelectionChangedEventArgs(e.OldItems ?? new List<object>(), e.NewItems ?? new List<object>()));
            };
            SelectedItems = selected;
        }

        public SelectionMode SelectionMode
        {
            get { return (SelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>The selected items: the selected one, in single selection.</summary>
        public IList SelectedItems { get; private set; }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            _syncingItems = true;
            foreach (var r in e.RemovedItems) SelectedItems.Remove(r);
            foreach (var a in e.AddedItems) if (!SelectedItems.Contains(a)) SelectedItems.Add(a);
            _syncingItems = false;
            base.OnSelectionChanged(e);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ListBoxItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ListBoxItem;
        }

        /// <summary>Nothing is laid out, so there is nothing to scroll.</summary>
        public void ScrollIntoView(object item)
        {
        }
    }

    public partial class ListBoxItem : ContentControl
    {
        /// <summary>
        /// Selection never sets IsSelected on a container in this stub. In Silverlight, the
        /// container of the selected item has IsSelected true, and setting it selects that item.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(ListBoxItem), new PropertyMetadata(false));

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
    }

    public partial class ComboBox : Selector
    {
        /// <summary>
        /// Setting IsDropDownOpen here only stores the value. In Silverlight it opens or closes the
        /// popup and raises DropDownOpened or DropDownClosed.
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(ComboBox), new PropertyMetadata(false));

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }
    }

    public partial class ComboBoxItem : ListBoxItem
    {
    }

    public partial class ComboBox
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ComboBoxItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ComboBoxItem;
        }
    }
}
