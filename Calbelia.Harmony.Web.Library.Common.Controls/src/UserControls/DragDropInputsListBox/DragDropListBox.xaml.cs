/*
 * Wraps an inner list box named fromListBox in a user control, passing its item count, item
 * template, selected index and drag-drop manager straight through, and re-raising its preview drop
 * event as ItemDroppedOnTarget. Assigning ViewModel makes it the data context and also pushes it
 * into a BindingHelper resource, so bindings through either see the same object, and listeners are
 * told the property changed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropInputsListBox.ViewModel;
using C1.Silverlight;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropInputsListBox
{
    public partial class DragDropListBox : UserControl, INotifyPropertyChanged
    {
        private DragDropViewModel viewModel;
        public int ItemsCount
        {
            get { return fromListBox.Items.Count; }
        }
        public DataTemplate ItemTemplate
        {
            get { return fromListBox.ItemTemplate; }
            set { fromListBox.ItemTemplate = value; }
        }
        public int SelectedIndex
        {
            get { return fromListBox.SelectedIndex; }
            set { fromListBox.SelectedIndex = value; }
        }
        public C1DragDropManager DragDropManager
        {
            get { return fromListBox.DragDropManager; }
            set { fromListBox.DragDropManager = value; }
        }
        /// <summary>
        /// Raised when an item is dropped on the inner list.
        /// </summary>
        public event EventHandler<DragDropListBoxItemDroppedEventArgs> ItemDroppedOnTarget;
        /// <summary>
        /// The inner list box of this control.
        /// </summary>
        public ListBox ListBox
        {
            get { return fromListBox; }
        }
        public DragDropListBox()
        {
            // Required to initialize variables
            InitializeComponent();
            // The view model field has not been assigned at this point, so the data context stays
            // null until ViewModel is set.
            DataContext = ViewModel;
            fromListBox.PreviewItemDrop += new EventHandler<DragDropListBoxItemDroppedEventArgs>(fromListBox_ItemDropped);
        }
        void fromListBox_ItemDropped(object sender, DragDropListBoxItemDroppedEventArgs e)
        {
            // With no subscribers the drop is ignored; otherwise the sender and arguments received
            // are passed on unchanged, so handlers get the original sender rather than this
            // control.
            if (ItemDroppedOnTarget != null)
            {
                ItemDroppedOnTarget(sender, e);
            }
        }

        public DragDropViewModel ViewModel
        {
            get
            {
                return this.viewModel;
            }
            set
            {
                this.viewModel = value;
                // The XAML resources must hold a BindingHelper under the key bindHelper; its Value
                // is updated here so resource-based bindings follow the new view model along with
                // the data context.
                DataContext = ViewModel;
                (this.Resources["bindHelper"] as BindingHelper).Value = ViewModel;
                this.OnPropertyChanged("ViewModel");
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
    /// <summary>
    /// Holds one object of any type and raises a change for Value on every assignment, even when
    /// the same object is set again.
    /// </summary>
    public class BindingHelper : INotifyPropertyChanged
    {
        private object _value;

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
