namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common
{
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using Web.Data.Web;

    /// <summary>
    /// Implementation of an observable collection that accommodates state based 
    /// operations that can then be later sent to the service whether additions, deletions 
    /// modifications.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class StatefulObservableCollection<T> : ObservableCollection<T>
        where T : AbstractRemoteButton, INotifyPropertyChanged
    {
        /// <summary>
        /// Collection that holds the orginal observable collection.
        /// </summary>
        private ObservableCollection<LocalData> m_originalCollection;

        /// <summary>
        /// Initialises an instance of the <see cref="StatefulObservableCollection&lt;T&gt;"/> class.
        /// </summary>
        public StatefulObservableCollection()
        {
            m_originalCollection = new ObservableCollection<LocalData>();
        }

        /// <summary>
        /// Returns a new collection of the tracked items in tracked order. Removed items that are
        /// still tracked as Pending_Delete are included.
        /// </summary>
        public ObservableCollection<T> GetOriginalCollection()
        {
            var tempData = new ObservableCollection<T>();
            m_originalCollection.Select(item => item.Data).ToList().ForEach(child => tempData.Add(child));
            return tempData;
        }

        /// <summary>
        /// Tracks an item without a collection change, so its state is kept as is and no edit
        /// handler is attached. An item that is already tracked, found by Equals, is ignored.
        /// </summary>
        public void AddItemToOriginalCollection(T item)
        {
            var found = m_originalCollection.FirstOrDefault(child => child.Data.Equals(item));

            // Do not add the item if it already exists in the original collection.
            if (found == null)
            {
                var newItem = new LocalData
                    {
                        Data = item,
                        OriginalState = item.ButtonState
                    };

                m_originalCollection.Add(newItem);
            }
        }

        /// <summary>
        /// Only Add and Remove are tracked. Replace, Move and Reset are not, so Clear() leaves
        /// tracking and button states unchanged.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        AddItemsToOriginalCollection(e);
                        break;
                    }

                case NotifyCollectionChangedAction.Remove:
                    {
                        RemoveItemsToOriginalCollection(e);
                        break;
                    }
            }
        }

        /// <summary>
        /// Adds the items to the original collection.
        /// </summary>
        /// <param name="e">The notify collection changed event arguments.</param>
        private void AddItemsToOriginalCollection(NotifyCollectionChangedEventArgs e)
        {
            // Tracked positions follow the insert position that ObservableCollection reports in
            // NewStartingIndex.
            int index = e.NewStartingIndex;
            foreach (T item in e.NewItems)
            {
                var found = m_originalCollection.FirstOrDefault(child => child.Data.Equals(item));

                // Do not add the item if it already exists in the original collection.
                if (found == null)
                {
                    var newItem = new LocalData
                    {
                        Data = item,
                        OriginalState = item.ButtonState
                    };

                    if (index < m_originalCollection.Count)
                    {
                        m_originalCollection.Insert(index++, newItem);
                    }
                    else
                    {
                        m_originalCollection.Insert(index, newItem);
                    }

                    // Items arriving as Favorite or Pending_Delete become Pending_Add and are not
                    // watched. Other items get a handler so later edits mark them
                    // Is_Pending_Change.
                    if (item.ButtonState != ButtonState.Favorite && item.ButtonState != ButtonState.Pending_Delete)
                    {
                        item.PropertyChanged += new PropertyChangedEventHandler(OnDataPropertyChanged);
                    }
                    else
                    {
                        item.ButtonState = ButtonState.Pending_Add;
                    }
                }
                else
                {
                    // Adding back an item that was removed but is still tracked restores its state
                    // from before removal, which undoes the Pending_Delete.
                    found.Data.ButtonState = found.PreviousState;
                }
            }
        }

        /// <summary>
        /// Removes the item to the original collection.
        /// </summary>
        /// <param name="e">The notify collection changed event arguments.</param>
        private void RemoveItemsToOriginalCollection(NotifyCollectionChangedEventArgs e)
        {
            // Removed items that were never tracked are ignored.
            foreach (T item in e.OldItems)
            {
                var found = m_originalCollection.FirstOrDefault(child => child.Data.Equals(item));

                if (found != null)
                {
                    // Only remove from the collection that had been added...otherwise in the UI that
                    // was either unknown to the service and whatever item being removed from the collection
                    // was a mapping in context of the overall activity / device.
                    if (found.OriginalState.Equals(ButtonState.Pending_Add) || found.OriginalState.Equals(ButtonState.Favorite))
                    {
                        m_originalCollection.Remove(found);
                    }

                    // Store the previous state in case a new item appears in the observable collection
                    found.PreviousState = found.Data.ButtonState;

                    // Flag the item being removed as being pending a deletion.
                    found.Data.ButtonState = ButtonState.Pending_Delete;
                }
            }
        }

        /// <summary>
        /// Deletes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void DeleteItem(T item)
        {
            // Remove raises the Remove handling first, which flags the item Pending_Delete. The
            // entry is then dropped from tracking whatever its original state, so
            // GetOriginalCollection no longer returns it. Untracked items stay in this collection.
            var found = m_originalCollection.FirstOrDefault(child => child.Data.Equals(item));

            if (found != null)
            {
                Remove(item);
                m_originalCollection.Remove(found);
            }
        }

        /// <summary>
        /// Called on the property change in a data item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnDataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ButtonState changes are skipped, so the assignment below cannot loop back into this
            // handler if it raises PropertyChanged.
            if (!e.PropertyName.Equals("ButtonState"))
            {
                var data = sender as T;

                if (data != null)
                {
                    // Added or deleted items keep their state. Any other edit marks a known
                    // mapping as changed. PreviousState is set too, so a remove and re-add keeps
                    // the change flag.
                    if (data.ButtonState != ButtonState.Pending_Add && data.ButtonState != ButtonState.Pending_Delete)
                    {
                        var found = m_originalCollection.FirstOrDefault(child => child.Data.Equals(data));

                        if (found != null)
                        {
                            if (found.Data.ButtonState != ButtonState.Pending_Add)
                            {
                                found.PreviousState = ButtonState.Is_Pending_Change;
                                data.ButtonState = ButtonState.Is_Pending_Change;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Class to have some kind of reference to what the original state of the item
        /// was prior to any user modification.
        /// </summary>
        private class LocalData
        {
            /// <summary>
            /// Gets or sets the data.
            /// </summary>
            /// <value>The data.</value>
            public T Data
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the original state.
            /// </summary>
            /// <value>The original state.</value>
            public ButtonState OriginalState
            {
                // State when tracking began. It decides whether a removal drops the entry or keeps
                // it for sending the deletion.
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the previous state.
            /// </summary>
            /// <value>The previous state.</value>
            public ButtonState PreviousState
            {
                // State just before the last removal, restored if the same item is added back.
                get;
                set;
            }
        }
    }
}
