/*
 * Resolves a device type from a list of selectable items and reports the result, and whether it
 * counts as a resolution, through property-change notifications for binding. The constructor seeds
 * the head resolver with Unknown, creates an empty item list and runs the virtual Initialize. It
 * then subscribes to each item's selection change and resets the items to their defaults. Item
 * selection changes and setting the none option both raise HasResolution notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    using DataWeb = Calbelia.Harmony.Web.Data.Web;

    public class DeviceTypeResolver : IDeviceTypeResolver, INotifyPropertyChanged
    {
        #region ctor
        public DeviceTypeResolver()
        {
            m_HeadResolver = new StringResolver<DataWeb.DeviceType>{ Value = DataWeb.DeviceType.Unknown };
            
            Items = new List<ResolverSelectableItem>();
            
            // Initialize must run before WireSelectionChanged, because only items already in Items
            // at that point get a selection handler.
            Initialize();
            
            WireSelectionChanged();
            ResetToDefaults();
        }
        #endregion

        #region Protected Virtual

        /// <summary>
        /// Initialize abstracts all configuration settings
        /// </summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// Occurs when [item selected changed].
        /// </summary>
        protected virtual void OnItemSelectedChanged()
        {

        }

        #endregion
        
        #region Public Properties

        public string DisplayKey { get; protected set; }
        public string HeaderKey { get; protected set; }
        public bool HasResolution
        {
            get 
            {
                // Needs a non-Unknown value plus either a selected item, or, with nothing
                // selected, the none option chosen or not offered; e.g. no selection,
                // HasNoneOption true, IsNoneOptionSelected false gives false.
                return
                    ResolvedValue != DataWeb.DeviceType.Unknown
                    && (HasItemsSelected || ( ! HasItemsSelected && (IsNoneOptionSelected || ! this.HasNoneOption)));
            }
        }
        private bool HasItemsSelected
        {
            // True when at least one item is selected; an empty list gives false.
            get { return ! Items.All(i => !i.IsSelected); }
        }
        public bool IsMutuallyExclusive { get; protected set; }

        public string NoneOptionKey { get; protected set; }
        public bool HasNoneOption { get; protected set; }
        private bool m_IsNoneOptionSelected;
        public bool IsNoneOptionSelected
        {
            get { return m_IsNoneOptionSelected; }
            set
            {
                // Choosing the none option clears every item first, but selecting an item does not
                // clear the none flag.
                if (value)
                    ClearSelectedItems();

                m_IsNoneOptionSelected = value;
                NotifyPropertyChanged("HasResolution");
            }
        }
        /// <summary>
        /// Recomputed from the current Items on every read, never cached.
        /// </summary>
        public DataWeb.DeviceType ResolvedValue { get { return m_HeadResolver.Resolve(Items); } }
        protected StringResolver<DataWeb.DeviceType> m_HeadResolver;
        public List<ResolverSelectableItem> Items { get; protected set; }

        #endregion

        #region Methods

        public void ClearSelectedItems()
        {
            Items.ForEach(i => i.IsSelected = false);
        }

        public void ResetToDefaults()
        {
            Items.ForEach(i => i.ResetToDefault());
        }

        protected void WireSelectionChanged()
        {
            Items.ForEach(i => i.IsSelectedChanged += Items_PropertyChanged);
        }

        /// <summary>
        /// Processes the Items' property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        void Items_PropertyChanged(object sender, EventArgs e)
        {
            // The subclass hook runs before the notifications, so listeners see any state it
            // changes.
            OnItemSelectedChanged();
            // The changed item's DisplayKey is used as the property name.
            NotifyPropertyChanged((sender as ResolverSelectableItem).DisplayKey);
            NotifyPropertyChanged("ResolvedValue");
            NotifyPropertyChanged("HasResolution");
        }

        #endregion

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
