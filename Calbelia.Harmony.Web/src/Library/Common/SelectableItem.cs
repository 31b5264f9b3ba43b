/*
 * Wraps items with an observable IsSelected flag for selection lists. SelectableItem<T> raises
 * PropertyChanged for IsSelected on every set, even when the value does not change.
 * SelectableItems<T> builds an observable collection that wraps each item of the given collection
 * in its order, each one unselected at first.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Common
{
    public class SelectableItem<T> : INotifyPropertyChanged,IsSelectable
    {
        private bool m_IsSelected;
        public bool IsSelected
        {
            get { return m_IsSelected; }

            set
            {
                m_IsSelected = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }

        public T Item { get; set; }

        public SelectableItem(T item)
        {
            Item = item;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns the item's own text. When Item is null or its ToString throws, it falls back to
        /// the wrapper's type name.
        /// </summary>
        public override string ToString()
        {
            try
            {
                if (Item != null)
                {
                    return Item.ToString();
                }
            }
            catch
            {
                // exception may occur if T overrides ToString() and is acting up
            }

            return base.ToString();
        }

    }

    public class SelectableItems<T> : ObservableCollection<SelectableItem<T>>
    {
        public SelectableItems(System.Collections.Generic.ICollection<T> items)
        {
            foreach (T t in items)
            {
                var selectable = new SelectableItem<T>(t);
                this.Add(selectable);
            }
        }
    }
}
