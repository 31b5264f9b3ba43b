/*
 * Lays out list items as a horizontal strip of screens, each ScreenColumns by ScreenRows cells. It
 * does this by passing its layout settings to a FavoriteListBoxItemsPanel items host and drawing
 * one background page per screen on the template's PART_BackgroundPages canvas. On Loaded it finds
 * the panel, binds or copies the settings onto it and builds the background pages; each later
 * LayoutUpdated moves and resizes those pages from the panel's grid calculator. When items change
 * and empty pages are hidden, it recomputes ColumnCount from the item count and rebuilds the pages
 * before raising OnItemChanged. DisableItemAtIndex keeps the item at that index disabled, whether
 * its container already exists or is prepared later.
 */
namespace Calbelia.Harmony.Web.Library.Common.Controls.FavoriteChannelListBox
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Media.Animation;

    /// <summary>
    /// All layout work needs the items host to be a FavoriteListBoxItemsPanel; with any other host
    /// the Loaded handler leaves m_ItemsPanel null, so no settings reach a panel and no background
    /// pages are built.
    /// </summary>
    public class FavoriteChannelListBox : FilmstripListBox
    {
        /// <summary>
        /// Besides being bound onto the panel, ScreenColumns turns a page count into ColumnCount,
        /// so with the default of 2 each page adds two grid columns.
        /// </summary>
        public static readonly DependencyProperty ScreenColumnsProperty = DependencyProperty.Register("ScreenColumns", typeof(int), typeof(FavoriteChannelListBox), new PropertyMetadata(2));

        public int ScreenColumns
        {
            get { return (int)this.GetValue(FavoriteChannelListBox.ScreenColumnsProperty); }
            set { this.SetValue(FavoriteChannelListBox.ScreenColumnsProperty, value); }
        }


        /// <summary>
        /// ScreenRows and ScreenColumns are multiplied in GetDesiredPageCount and used there as an
        /// integer divisor, so neither may be 0 while empty pages are hidden.
        /// </summary>
        public static readonly DependencyProperty ScreenRowsProperty = DependencyProperty.Register("ScreenRows", typeof(int), typeof(FavoriteChannelListBox), new PropertyMetadata(2));

        public int ScreenRows
        {
            get { return (int)this.GetValue(FavoriteChannelListBox.ScreenRowsProperty); }
            set { this.SetValue(FavoriteChannelListBox.ScreenRowsProperty, value); }
        }


        /// <summary>
        /// Internal, so a path binding cannot reach it; OnRowCountChanged and the Loaded handler
        /// copy it onto the panel.
        /// </summary>
        internal static readonly DependencyProperty RowCountProperty = DependencyProperty.Register("RowCount", typeof(int), typeof(FavoriteChannelListBox), new PropertyMetadata(2, new PropertyChangedCallback(OnRowCountChanged)));

        internal int RowCount
        {
            get { return (int)this.GetValue(FavoriteChannelListBox.RowCountProperty); }
            set { this.SetValue(FavoriteChannelListBox.RowCountProperty, value); }
        }


        /// <summary>
        /// When ShowEmptyPages is false, the Loaded handler and OnItemsChanged overwrite this with
        /// page count times ScreenColumns, so a value set from outside is replaced whenever they
        /// run.
        /// </summary>
        public static readonly DependencyProperty ColumnCountProperty = DependencyProperty.Register("ColumnCount", typeof(int), typeof(FavoriteChannelListBox), new PropertyMetadata(12));

        public int ColumnCount
        {
            get { return (int)this.GetValue(FavoriteChannelListBox.ColumnCountProperty); }
            set { this.SetValue(FavoriteChannelListBox.ColumnCountProperty, value); }
        }


        /// <summary>
        /// Background pages are placed and trimmed by ScreenMargin / 2, an integer division, so an
        /// odd margin such as 3 counts as 1 there.
        /// </summary>
        public static readonly DependencyProperty ScreenMarginProperty = DependencyProperty.Register("ScreenMargin", typeof(int), typeof(FavoriteChannelListBox), new PropertyMetadata(2));

        public int ScreenMargin
        {
            get { return (int)this.GetValue(FavoriteChannelListBox.ScreenMarginProperty); }
            set { this.SetValue(FavoriteChannelListBox.ScreenMarginProperty, value); }
        }


        public static readonly DependencyProperty ScreenTopMarginProperty = DependencyProperty.Register("ScreenTopMargin", typeof(int), typeof(FavoriteChannelListBox), new PropertyMetadata(25));

        public int ScreenTopMargin
        {
            get { return (int)this.GetValue(FavoriteChannelListBox.ScreenTopMarginProperty); }
            set { this.SetValue(FavoriteChannelListBox.ScreenTopMarginProperty, value); }
        }


        public static readonly DependencyProperty ScreenBottomMarginProperty = DependencyProperty.Register("ScreenBottomMargin", typeof(int), typeof(FavoriteChannelListBox), new PropertyMetadata(10));

        public int ScreenBottomMargin
        {
            get { return (int)this.GetValue(FavoriteChannelListBox.ScreenBottomMarginProperty); }
            set { this.SetValue(FavoriteChannelListBox.ScreenBottomMarginProperty, value); }
        }


        /// <summary>
        /// Like the margins and CellPadding, this is bound onto the panel property of the same name
        /// in the Loaded handler, so later changes here reach the panel through that binding.
        /// </summary>
        public static readonly DependencyProperty MaxCellHeightProperty = DependencyProperty.Register("MaxCellHeight", typeof(double), typeof(FavoriteChannelListBox), new PropertyMetadata(100.0));

        public double MaxCellHeight
        {
            get { return (double)this.GetValue(FavoriteChannelListBox.MaxCellHeightProperty); }
            set { this.SetValue(FavoriteChannelListBox.MaxCellHeightProperty, value); }
        }


        public static readonly DependencyProperty MaxCellWidthProperty = DependencyProperty.Register("MaxCellWidth", typeof(double), typeof(FavoriteChannelListBox), new PropertyMetadata(100.0));

        public double MaxCellWidth
        {
            get { return (double)this.GetValue(FavoriteChannelListBox.MaxCellWidthProperty); }
            set { this.SetValue(FavoriteChannelListBox.MaxCellWidthProperty, value); }
        }


        public static readonly DependencyProperty CellPaddingProperty = DependencyProperty.Register("CellPadding", typeof(int), typeof(FavoriteChannelListBox), new PropertyMetadata(2));

        public int CellPadding
        {
            get { return (int)this.GetValue(FavoriteChannelListBox.CellPaddingProperty); }
            set { this.SetValue(FavoriteChannelListBox.CellPaddingProperty, value); }
        }



        // Using a DependencyProperty as the backing store for DisableItemAtIndex.  This enables animation, styling, binding, etc...
        /// <summary>
        /// Defines the Disable Item At Index Dependency Property
        /// </summary>
        public static readonly DependencyProperty DisableItemAtIndexProperty =
            DependencyProperty.Register("DisableItemAtIndex", typeof(int), typeof(FavoriteChannelListBox), new PropertyMetadata(-1, new PropertyChangedCallback(OnDisableItemAtIndexChanged)));
        /// <summary>
        /// Gets or sets The Disable Item At Index.
        /// </summary>
        /// <value>The Disable Item At Index.</value>
        public int DisableItemAtIndex
        {
            get
            {
                return (int)GetValue(DisableItemAtIndexProperty);
            }
            set
            {
                SetValue(DisableItemAtIndexProperty, value);
            }
        }


        /// <summary>
        /// GetAnimateItem reads false for a null object, and SetAnimateItem ignores a null object.
        /// </summary>
        public static readonly DependencyProperty AnimateItemProperty =
            DependencyProperty.RegisterAttached("AnimateItem", typeof(bool),
            typeof(FavoriteChannelListBox), new PropertyMetadata(false));

        public static bool GetAnimateItem(DependencyObject obj)
        {
            return obj != null && (bool)obj.GetValue(FavoriteChannelListBox.AnimateItemProperty);
        }

        public static void SetAnimateItem(DependencyObject obj, bool value)
        {
            if(obj != null)
            {
                obj.SetValue(FavoriteChannelListBox.AnimateItemProperty, value);
            }
        }


        public static readonly DependencyProperty CurrentPositionProperty =
            DependencyProperty.RegisterAttached("CurrentPosition", typeof(Point), 
            typeof(FavoriteChannelListBox), new PropertyMetadata(new Point()));

        public static Point GetCurrentPosition(DependencyObject obj)
        {
            return (Point)obj.GetValue(FavoriteChannelListBox.CurrentPositionProperty);
        }

        public static void SetCurrentPosition(DependencyObject obj, Point value)
        {
            obj.SetValue(FavoriteChannelListBox.CurrentPositionProperty, value);
        }


        public static readonly DependencyProperty PreviousIndexProperty =
            DependencyProperty.RegisterAttached("PreviousIndex", typeof(int),
            typeof(FavoriteChannelListBox), new PropertyMetadata(-1));

        public static int GetPreviousIndex(DependencyObject obj)
        {
            return (int)obj.GetValue(FavoriteChannelListBox.PreviousIndexProperty);
        }

        public static void SetPreviousIndex(DependencyObject obj, int value)
        {
            obj.SetValue(FavoriteChannelListBox.PreviousIndexProperty, value);
        }


        /// <summary>
        /// Raised last in OnItemsChanged, after the base handling and any background page rebuild,
        /// with the same event arguments.
        /// </summary>
        public event NotifyCollectionChangedEventHandler OnItemChanged;

        public FavoriteChannelListBox()
            : base()
        {
            // Makes the control use the default style keyed to this type rather than the base
            // class's.
            this.DefaultStyleKey = typeof(FavoriteChannelListBox);
            // UpdateBackgroundPages later swaps this for a new empty collection, so a reference
            // taken from Pages before that is not the one Pages returns afterwards.
            this.m_Pages = new ObservableCollection<PageItem>();

            this.Loaded += new RoutedEventHandler(FavoriteChannelListBox_Loaded);
            this.LayoutUpdated += new EventHandler(FavoriteChannelListBox_LayoutUpdated);
        }

        public ObservableCollection<PageItem> Pages
        {
            get
            {
                return this.m_Pages;
            }
        }
        ObservableCollection<PageItem> m_Pages;


        public string PageText
        {
            get
            {
                return (string)GetValue(PageTextProperty);
            }
            set
            {
                SetValue(PageTextProperty, value);
            }
        }

        public DataTemplate BackgroundPageTemplate
        {
            get { return (DataTemplate)GetValue(BackgroundPageTemplateProperty); }
            set { SetValue(BackgroundPageTemplateProperty, value); }
        }

        public bool ShowEmptyPages
        {
            get { return (bool)GetValue(ShowEmptyPagesProperty); }
            set { SetValue(ShowEmptyPagesProperty, value); }
        }

        public string BackgroundPageBackgroundImage
        {
            get { return (string)GetValue(BackgroundPageBackgroundImageProperty); }
            set { SetValue(BackgroundPageBackgroundImageProperty, value); }
        }



        /// <summary>
        /// Defines the Background page template Dependency Property
        /// </summary>
        public static readonly DependencyProperty BackgroundPageTemplateProperty =
            DependencyProperty.Register("BackgroundPageTemplate", typeof(DataTemplate), typeof(FavoriteChannelListBox), new PropertyMetadata(null));

        public static readonly DependencyProperty ShowEmptyPagesProperty =
           DependencyProperty.Register("ShowEmptyPages", typeof(bool), typeof(FavoriteChannelListBox), new PropertyMetadata(false));

        public static readonly DependencyProperty PageTextProperty =
            DependencyProperty.Register("PageText", typeof(string), typeof(FavoriteChannelListBox), new PropertyMetadata("Page {0}/{1}"));

        public static readonly DependencyProperty BackgroundPageBackgroundImageProperty =
            DependencyProperty.Register("BackgroundPageBackgroundImage", typeof(string), typeof(FavoriteChannelListBox), null);

        /// <summary>
        /// Until the Loaded handler has found m_ItemsPanel this does nothing, so every call must
        /// come after that lookup.
        /// </summary>
        private void BindControlToPanel(string propertyPath, DependencyProperty dependencyProperty)
        {
            Binding listenToScreenColumnsBinding = new Binding(propertyPath);
            listenToScreenColumnsBinding.Source = this;
            if(this.m_ItemsPanel != null)
            {
                this.m_ItemsPanel.SetBinding(dependencyProperty, listenToScreenColumnsBinding);
            }
        }

        /// <summary>
        /// Runs on every layout pass once pages exist. It treats canvas child i as page i and sets
        /// its left edge from the calculator's screen position for i. Sizes are recomputed from the
        /// panel each time rather than from the previous value, so repeated passes never shrink a
        /// page further: a panel PageWidth of 207 with ScreenMargin 2 always gives 206.
        /// </summary>
        private void UpdateBackgroundPagePosition()
        {            
            if (this.m_backgroundPageRendered)
            {
                Canvas backgroundPageCanvas = this.GetTemplateChild("PART_BackgroundPages") as Canvas;
                if (backgroundPageCanvas != null)
                {
                    for (int i = 0; i < backgroundPageCanvas.Children.Count; i++)
                    {
                        ContentControl pageContentControl = backgroundPageCanvas.Children[i] as ContentControl;
                        Point screenPoint = this.m_ItemsPanel.GridCalculator.GetScreenPosition(i);

                        PageItem pageItem = pageContentControl.Content as PageItem;
                        pageItem.PageWidth = this.m_ItemsPanel.PageWidth - this.ScreenMargin / 2;
                        pageItem.PageHeight = this.m_ItemsPanel.GridCalculator.PanelHeight - this.ScreenMargin;

                        Canvas.SetLeft(pageContentControl, screenPoint.X);
                        Canvas.SetTop(pageContentControl, screenPoint.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the background from scratch by clearing the canvas and adding one
        /// ContentControl per page, which BackgroundPageTemplate renders over a PageItem. With
        /// ShowEmptyPages the count is the panel's PageCount; otherwise it is just enough pages for
        /// the items. Pages start at the panel's full PageWidth and PanelHeight, and the next
        /// layout pass trims them by the margin.
        /// </summary>
        private void UpdateBackgroundPages()
        {
            this.m_Pages = new ObservableCollection<PageItem>();
            Canvas backgroundPageCanvas = this.GetTemplateChild("PART_BackgroundPages") as Canvas;
            if(backgroundPageCanvas != null)
            {
                backgroundPageCanvas.Children.Clear();
            }

            int pageCount = ShowEmptyPages ? this.m_ItemsPanel.PageCount : this.GetDesiredPageCount();
            for (int i = 0; i < pageCount; i++)
            {
                Point screenPoint = new Point();
                screenPoint = this.m_ItemsPanel.GridCalculator.GetScreenPosition(i);

                ContentControl pageControl = new ContentControl();
                // HeaderText puts the 1-based page number into PageText's {0} and the page count
                // into {1}, so the default text reads "Page 2/3" for the second of three pages.
                pageControl.Content = new PageItem
                {
                    HeaderText = string.Format(this.PageText, i + 1, pageCount),
                    PageNumber = i + 1,
                    PageHeight = this.m_ItemsPanel.GridCalculator.PanelHeight,
                    PageWidth = this.m_ItemsPanel.PageWidth,
                    PageMargin = 0,
                    XPosition = screenPoint.X,
                    YPosition = screenPoint.Y,
                    BackgroundPageBackgroundImage=this.BackgroundPageBackgroundImage
                };
                pageControl.ContentTemplate = this.BackgroundPageTemplate;

                Canvas.SetLeft(pageControl, screenPoint.X);
                Canvas.SetTop(pageControl, screenPoint.Y);

                backgroundPageCanvas.Children.Add(pageControl);
            }

            this.m_backgroundPageRendered = true;
        }

        /// <summary>
        /// Ceiling of the item count over items per screen, done in integers as the quotient plus
        /// one when there is a remainder. With 2x2 screens, 8 items give 2 pages, 9 give 3 and 0
        /// give 0.
        /// </summary>
        private int GetDesiredPageCount()
        {
            int screenCount = this.ScreenColumns * this.ScreenRows;
            int pageCount = Convert.ToInt32(Math.Floor((double)(this.Items.Count / screenCount))) + (this.Items.Count % screenCount > 0 ? 1 : 0);
            return pageCount;
        }

        private FavoriteListBoxItemsPanel m_ItemsPanel;
        private bool m_backgroundPageRendered;

        void FavoriteChannelListBox_LayoutUpdated(object sender, EventArgs e)
        {
            this.UpdateBackgroundPagePosition();
        }

        void FavoriteChannelListBox_Loaded(object sender, RoutedEventArgs e)
        {
            this.m_ItemsPanel = this.GetItemsHost() as FavoriteListBoxItemsPanel;
            if(this.m_ItemsPanel != null)
            {
                this.BindControlToPanel("ScreenRows", FavoriteListBoxItemsPanel.ScreenRowsProperty);
                this.BindControlToPanel("ScreenColumns", FavoriteListBoxItemsPanel.ScreenColumnsProperty);
                this.m_ItemsPanel.SetValue(FavoriteListBoxItemsPanel.RowCountProperty, this.RowCount);

                // Sizes the grid to the items: 9 items on 2x2 screens give 3 pages and so 6
                // columns.
                if (!this.ShowEmptyPages)
                {
                    this.ColumnCount = this.GetDesiredPageCount() * ScreenColumns;
                }

                this.BindControlToPanel("ColumnCount", FavoriteListBoxItemsPanel.ColumnCountProperty);
                this.BindControlToPanel("ScreenMargin", FavoriteListBoxItemsPanel.ScreenMarginProperty);
                this.BindControlToPanel("ScreenTopMargin", FavoriteListBoxItemsPanel.ScreenTopMarginProperty);
                this.BindControlToPanel("ScreenBottomMargin", FavoriteListBoxItemsPanel.ScreenBottomMarginProperty);
                this.BindControlToPanel("MaxCellHeight", FavoriteListBoxItemsPanel.MaxCellHeightProperty);
                this.BindControlToPanel("MaxCellWidth", FavoriteListBoxItemsPanel.MaxCellWidthProperty);
                this.BindControlToPanel("CellPadding", FavoriteListBoxItemsPanel.CellPaddingProperty);

                // Only queues a new measure pass. The background pages below are built from what
                // the panel holds right now, and the LayoutUpdated handler moves them again after
                // layout runs.
                m_ItemsPanel.InvalidateMeasure();

                this.UpdateBackgroundPages();
            }
        }

        /// <summary>
        /// The page rebuild waits until UpdateBackgroundPages has run once, which keeps
        /// m_ItemsPanel from being used before Loaded sets it. With ShowEmptyPages the page count
        /// comes from the panel, so nothing is recomputed here.
        /// </summary>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if(!this.ShowEmptyPages)
            {
                if (m_backgroundPageRendered)
                {
                    this.ColumnCount = this.GetDesiredPageCount() * ScreenColumns;
                    this.UpdateBackgroundPages();
                    this.UpdateBackgroundPagePosition();
                }
            }

            if (OnItemChanged != null)
            {
                OnItemChanged(this, e);
            }
        }

        /// <summary>
        /// Applies DisableItemAtIndex to containers as they are created, covering items that had no
        /// container when OnDisableItemAtIndexChanged ran. Every other prepared container is set
        /// enabled, so none stays disabled for an index that no longer matches.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            // IndexFromContainer gives -1 for an element it does not know, and the >= 0 check
            // keeps -1 from ever matching.
            int itemIndex = this.ItemContainerGenerator.IndexFromContainer(element);
            if (itemIndex >= 0 && this.DisableItemAtIndex == itemIndex && element as ListBoxItem != null)
            {
                (element as ListBoxItem).IsEnabled = false;
            }
            else
            {
                (element as ListBoxItem).IsEnabled = true;
            }
        }

        /// <summary>
        /// Before Loaded, m_ItemsPanel is null and the new value is not passed on here.
        /// </summary>
        static void OnRowCountChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FavoriteChannelListBox that = obj as FavoriteChannelListBox;
            if (that != null && that.m_ItemsPanel != null)
                that.m_ItemsPanel.SetValue(FavoriteListBoxItemsPanel.RowCountProperty, args.NewValue);
        }

        /// <summary>
        /// Walks all items and sets IsEnabled only on those that already have containers: the item
        /// at the new index is disabled and every other one, including the previously disabled one,
        /// is enabled. Setting -1 enables all. Items without a container yet are handled in
        /// PrepareContainerForItemOverride.
        /// </summary>
        static void OnDisableItemAtIndexChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            FavoriteChannelListBox that = obj as FavoriteChannelListBox;
            if (that != null)
            {
                for (int i = 0; i < that.Items.Count; i++)
                {

                    DependencyObject element = that.ItemContainerGenerator.ContainerFromIndex(i);
                    ListBoxItem item = element as ListBoxItem;
                    if (item != null)
                    {
                        if (i >= 0 && that.DisableItemAtIndex == i)
                        {
                            item.IsEnabled = false;
                        }
                        else
                        {
                            item.IsEnabled = true;
                        }
                    }
                }
            }
        }
    }
}
