using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using Calbelia.Harmony.Web.Library.Common.Controls.FavoriteChannelListBox;
using System.Collections.Specialized;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Browser;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.WrapFavoriteChannelListBox
{
    /// <summary>
    /// List box that lays favourite channels out as tiles through a
    /// WrapFavoriteChannelListBoxItemsPanel. The layout values are kept as dependency properties
    /// here and are bound onto that panel once the control has loaded. An item at
    /// DisableItemAtIndex is shown disabled.
    /// </summary>
    public class WrapFavoriteChannelListBox : WaterFallListBox
    {
        #region Members

        /// <summary>
        /// Backing field of the pages
        /// </summary>
        private ObservableCollection<PageItem> m_Pages = null;

        /// <summary>
        /// Backing field of the panel
        /// </summary>
        private WrapFavoriteChannelListBoxItemsPanel m_ItemsPanel;

        /// <summary>
        /// Keeps the state whether background page has been rendered or not
        /// </summary>
        private bool m_backgroundPageRendered = false;

        #endregion

        #region DependencyProperties

        /// <summary>
        /// The defaults are 2 screen columns and 2 screen rows. They are applied to the panel only
        /// through the bindings made in the Loaded handler.
        /// </summary>
        public static readonly DependencyProperty ScreenColumnsProperty =
            DependencyProperty.Register("ScreenColumns", typeof(int), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(2));
        public static readonly DependencyProperty ScreenRowsProperty =
           DependencyProperty.Register("ScreenRows", typeof(int), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(2));
        /// <summary>
        /// Internal, so callers outside the assembly cannot set the row count. The panel still
        /// receives it, copied over by OnRowCountChanged and the Loaded handler.
        /// </summary>
        internal static readonly DependencyProperty RowCountProperty =
           DependencyProperty.Register("RowCount", typeof(int), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(2, new PropertyChangedCallback(OnRowCountChanged)));
        /// <summary>
        /// The default column count is 12.
        /// </summary>
        public static readonly DependencyProperty ColumnCountProperty =
           DependencyProperty.Register("ColumnCount", typeof(int), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(12));
        public static readonly DependencyProperty ScreenMarginProperty =
           DependencyProperty.Register("ScreenMargin", typeof(int), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(2));
        /// <summary>
        /// The default top margin is 25, the bottom margin 10, and the margin on each screen 2.
        /// </summary>
        public static readonly DependencyProperty ScreenTopMarginProperty =
           DependencyProperty.Register("ScreenTopMargin", typeof(int), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(25));
        public static readonly DependencyProperty ScreenBottomMarginProperty =
           DependencyProperty.Register("ScreenBottomMargin", typeof(int), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(10));
        /// <summary>
        /// Cell size defaults are doubles of 100 and act as upper limits for a cell. The values
        /// must be doubles, since an int default on a double property fails at registration.
        /// </summary>
        public static readonly DependencyProperty MaxCellHeightProperty =
           DependencyProperty.Register("MaxCellHeight", typeof(double), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(100d));
        public static readonly DependencyProperty MaxCellWidthProperty =
           DependencyProperty.Register("MaxCellWidth", typeof(double), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(100d));
        /// <summary>
        /// The cell padding is an int, and its default is 2.
        /// </summary>
        public static readonly DependencyProperty CellPaddingProperty =
           DependencyProperty.Register("CellPadding", typeof(int), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(2));


        /// <summary>
        /// A dependency property that lets the user to disable a particular item at the index to be modified in the updated list.
        /// The default value is -1 hence no item is disabled
        /// </summary>
        public static readonly DependencyProperty DisableItemAtIndexProperty =
            DependencyProperty.Register("DisableItemAtIndex", typeof(int), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(-1, new PropertyChangedCallback(OnDisableItemAtIndexChanged)));

        /// <summary>
        /// A dependency property representing the background image
        /// </summary>
        public static readonly DependencyProperty BackgroundImageProperty =
            DependencyProperty.Register("BackgroundImage", typeof(ImageSource), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(null));

        /// <summary>
        /// A dependency property that signifies whether an item should be animated or not.
        /// An item should animate when it changes its position in the Z Grid
        /// </summary>
        public static readonly DependencyProperty AnimateItemProperty = 
            DependencyProperty.RegisterAttached("AnimateItem", typeof(bool), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(false));

        /// <summary>
        /// This is a transient dependency property that only stores the TranslateTransform and not for use, in taking change positions into account
        /// </summary>
        public static readonly DependencyProperty CurrentPositionProperty =
            DependencyProperty.RegisterAttached("CurrentPosition", typeof(Point), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(new Point()));

        /// <summary>
        /// A dependency property that saves the index prior to a change
        /// </summary>
        public static readonly DependencyProperty PreviousIndexProperty =
            DependencyProperty.RegisterAttached("PreviousIndex", typeof(int), typeof(WrapFavoriteChannelListBox), new PropertyMetadata(-1));

        #endregion

        #region Properties

        /// <summary>
        /// Holds the number of screen columns in a hugh tv
        /// </summary>
        public int ScreenColumns
        {
            // Each accessor reads through GetValue, so values set in styles or by bindings are
            // visible here as well.
            get { return (int)GetValue(ScreenColumnsProperty); }
            set { SetValue(ScreenColumnsProperty, value); }
        }

        /// <summary>
        /// Holds the number of screen rows in a hugh tv
        /// </summary>
        public int ScreenRows
        {
            get { return (int)GetValue(ScreenRowsProperty); }
            set { SetValue(ScreenRowsProperty, value); }
        }

        /// <summary>
        /// Holds the number of rows according to which the grid is formed
        /// </summary>
        internal int RowCount
        {
            get { return (int)GetValue(RowCountProperty); }
            set { SetValue(RowCountProperty, value); }
        }

        /// <summary>
        /// Holds the number of columns according to which the grid is formed
        /// </summary>
        public int ColumnCount
        {
            get { return (int)GetValue(ColumnCountProperty); }
            set { SetValue(ColumnCountProperty, value); }
        }

        /// <summary>
        /// Holds the margin of each screen
        /// </summary>
        public int ScreenMargin
        {
            get { return (int)GetValue(ScreenMarginProperty); }
            set { SetValue(ScreenMarginProperty, value); }
        }

        /// <summary>
        /// Holds the top margin of each screen
        /// </summary>
        public int ScreenTopMargin
        {
            get { return (int)GetValue(ScreenTopMarginProperty); }
            set { SetValue(ScreenTopMarginProperty, value); }
        }

        /// <summary>
        /// Holds the bottom margin of each screen
        /// </summary>
        public int ScreenBottomMargin
        {
            get { return (int)GetValue(ScreenBottomMarginProperty); }
            set { SetValue(ScreenBottomMarginProperty, value); }
        }

        /// <summary>
        /// The maximum height of a cell
        /// </summary>
        public double MaxCellHeight
        {
            get { return (double)GetValue(MaxCellHeightProperty); }
            set { SetValue(MaxCellHeightProperty, value); }
        }

        /// <summary>
        /// The maximum width of a cell
        /// </summary>
        public double MaxCellWidth
        {
            get { return (double)GetValue(MaxCellWidthProperty); }
            set { SetValue(MaxCellWidthProperty, value); }
        }

        /// <summary>
        /// Holds the padding of each cell
        /// </summary>
        public int CellPadding
        {
            get { return (int)GetValue(CellPaddingProperty); }
            set { SetValue(CellPaddingProperty, value); }
        }



        /// <summary>
        /// Holds the index value of the item that should be disabled in the updated list
        /// </summary>
        public int DisableItemAtIndex
        {
            // Setting this runs OnDisableItemAtIndexChanged, which updates every generated
            // container at once.
            get { return (int)GetValue(DisableItemAtIndexProperty); }
            set { SetValue(DisableItemAtIndexProperty, value); }
        }

        /// <summary>
        /// A background image to provide dim background to the watch now video
        /// </summary>
        public ImageSource BackgroundImage
        {
            get { return (ImageSource)GetValue(BackgroundImageProperty); }
            set { SetValue(BackgroundImageProperty, value); }
        }

        #endregion

        #region Attached Dependency properties
        /// <summary>
        /// Gets the AnimateItem dependency property
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool GetAnimateItem(DependencyObject obj)
        {
            // A null object reads as false instead of throwing.
            return obj != null ? (bool)obj.GetValue(AnimateItemProperty) : false;
        }

        /// <summary>
        /// Sets the AnimateItem dependency property
        /// </summary>
        /// <param name="obj"></param>
        public static void SetAnimateItem(DependencyObject obj, bool value)
        {
            // A null object is ignored.
            if (obj != null)
                obj.SetValue(AnimateItemProperty, value);
        }

        /// <summary>
        /// Gets the CurrentPosition dependency property
        /// </summary>
        public static Point GetCurrentPosition(DependencyObject obj)
        {
            // Unlike the AnimateItem accessors, this does not check obj for null.
            return (Point)obj.GetValue(CurrentPositionProperty);
        }

        /// <summary>
        /// Sets the CurrentPosition dependency property
        /// </summary>
        public static void SetCurrentPosition(DependencyObject obj, Point value)
        {
            obj.SetValue(CurrentPositionProperty, value);
        }

        /// <summary>
        /// Gets the PreviousIndex dependency property
        /// </summary>
        public static int GetPreviousIndex(DependencyObject obj)
        {
            // Returns -1 when no previous index has been stored.
            return (int)obj.GetValue(PreviousIndexProperty);
        }

        /// <summary>
        /// Sets the PreviousIndex dependency property
        /// <param name="value"></param>
        /// </summary>
        public static void SetPreviousIndex(DependencyObject obj, int value)
        {
            obj.SetValue(PreviousIndexProperty, value);
        }

        #endregion

        /// <summary>
        /// Event to be raised when the list is changed
        /// </summary>
        public event NotifyCollectionChangedEventHandler OnItemChanged;

        /// <summary>
        /// Default constructor
        /// </summary>
        public WrapFavoriteChannelListBox()
        {
            // Selects the default template for this type rather than the template of the base list
            // box.
            DefaultStyleKey = typeof(WrapFavoriteChannelListBox);
            // Bindings to the items panel are set up in this handler. Until it runs, the layout
            // properties affect only this control and not the panel.
            Loaded += new RoutedEventHandler(HorizontalFavoriteChannelListBox_Loaded);
        }

        /// <summary>
        /// Internal method to bind a property to the Panel
        /// </summary>
        /// <param name="propertyPath"></param>
        /// <param name="dependencyProperty"></param>
        private void BindControlToPanel(string propertyPath, DependencyProperty dependencyProperty)
        {
            // The binding uses this control as its source, so later changes to a layout property
            // on the control flow through to the panel.
            Binding screenColumnBinding = new Binding(propertyPath);
            screenColumnBinding.Source = this;
            // Before Loaded has found the panel, this does nothing, so a binding is only made when
            // the panel is present.
            if (m_ItemsPanel != null)
                m_ItemsPanel.SetBinding(dependencyProperty, screenColumnBinding);
        }

        /// <summary>
        /// Overridden method to disable soem ListBoxItems
        /// </summary>
        /// <param name="element"></param>
        /// <param name="item"></param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var index = ItemContainerGenerator.IndexFromContainer(element);
            // The index >= 0 test matters because IndexFromContainer returns -1 for a container
            // the generator does not know. The default DisableItemAtIndex is also -1, so without
            // this test such a container would match it and be disabled.
            if (index >= 0 && this.DisableItemAtIndex == index && element is ListBoxItem)
            {
                (element as ListBoxItem).IsEnabled = false;
                // Return early so the line below does not re-enable the item that was just
                // disabled.
                return;
            }
            (element as ListBoxItem).IsEnabled = true;
        }

        /// <summary>
        /// The Changed callback for the RowCountProperty, copying the value to the panel
        /// </summary>
        private static void OnRowCountChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var listbox = obj as WrapFavoriteChannelListBox;
            if (listbox != null && listbox.m_ItemsPanel != null)
                listbox.m_ItemsPanel.SetValue(WrapFavoriteChannelListBoxItemsPanel.RowCountProperty, args.NewValue);
        }

        /// <summary>
        /// The Changed callback for the DisabledItemAtIndexProperty
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private static void OnDisableItemAtIndexChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var listbox = obj as WrapFavoriteChannelListBox;
            if (listbox != null)
            {
                // This walks every item index, not only the ones on screen, so changing the
                // disabled index also re-enables the item that was disabled before.
                for (int i = 0; i < listbox.Items.Count; i++)
                {
                    // ContainerFromIndex gives null for items whose container has not been
                    // generated yet. Those items are skipped here and get their state later in
                    // PrepareContainerForItemOverride.
                    var item = listbox.ItemContainerGenerator.ContainerFromIndex(i) as ListBoxItem;
                    if (item != null)
                    {
                        // Only the item whose index equals DisableItemAtIndex is disabled. With
                        // -1, or any value outside the item range, every generated item ends up
                        // enabled.
                        if (i >= 0 && listbox.DisableItemAtIndex == i)
                            item.IsEnabled = false;
                        else
                            item.IsEnabled = true;
                    }
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Event handler to the Loaded event of the control. Generally this is fired only once in the lifetime of the control
        /// </summary>
        /// <param name="sender">The control that fired this event</param>
        /// <param name="e">The arguments of this event</param>
        private void HorizontalFavoriteChannelListBox_Loaded(object sender, RoutedEventArgs e)
        {
            // The items host exists only after the template is applied, which is why the lookup
            // runs in Loaded and not in the constructor. If the host is not a
            // WrapFavoriteChannelListBoxItemsPanel, no bindings are made and the panel keeps its
            // own values.
            m_ItemsPanel = ItemsControlExtensions.GetItemsHost(this) as WrapFavoriteChannelListBoxItemsPanel;
            if (m_ItemsPanel != null)
            {

                // Each property path string must match the name registered for the control
                // property, for example "ScreenRows". A wrong name gives a binding that silently
                // supplies nothing.
                BindControlToPanel("ScreenRows", WrapFavoriteChannelListBoxItemsPanel.ScreenRowsProperty);
                BindControlToPanel("ScreenColumns", WrapFavoriteChannelListBoxItemsPanel.ScreenColumnsProperty);
                // RowCount is internal on this control, so a path binding cannot reach it; its
                // value is copied to the panel here and on every change.
                m_ItemsPanel.SetValue(WrapFavoriteChannelListBoxItemsPanel.RowCountProperty, RowCount);
                BindControlToPanel("ColumnCount", WrapFavoriteChannelListBoxItemsPanel.ColumnCountProperty);
                BindControlToPanel("ScreenMargin", WrapFavoriteChannelListBoxItemsPanel.ScreenMarginProperty);
                BindControlToPanel("ScreenTopMargin", WrapFavoriteChannelListBoxItemsPanel.ScreenTopMarginProperty);
                BindControlToPanel("ScreenBottomMargin", WrapFavoriteChannelListBoxItemsPanel.ScreenBottomMarginProperty);
                BindControlToPanel("MaxCellHeight", WrapFavoriteChannelListBoxItemsPanel.MaxCellHeightProperty);
                BindControlToPanel("MaxCellWidth", WrapFavoriteChannelListBoxItemsPanel.MaxCellWidthProperty);
                BindControlToPanel("CellPadding", WrapFavoriteChannelListBoxItemsPanel.CellPaddingProperty);

                // Forces the panel to measure again, so the first layout uses the values that have
                // just been bound.
                m_ItemsPanel.InvalidateMeasure();
            }
        }

        #endregion
    }
}
