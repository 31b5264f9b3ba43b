/*
 * Arranges the list box's items in a grid of screens placed side by side. The dependency
 * properties hold the layout numbers, and changing any of them invalidates measure.
 * MeasureOverride then builds a new FavoriteListBoxGridPositionCalculator from those numbers and
 * the available size, measures each child at the calculator's cell size and reports the
 * calculator's panel size. ArrangeOverride reuses that stored calculator and places child i at
 * GetPosition(i) with the same cell size, so arrange always follows the values of the last
 * measure.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.FavoriteChannelListBox
{
    /// <summary>
    /// Items panel of the FavoriteChannelListBox: lays its children out screen by screen, each
    /// screen ScreenColumns x ScreenRows cells, the screens side by side, at the positions that
    /// FavoriteListBoxGridPositionCalculator gives.
    /// </summary>
    public class FavoriteListBoxItemsPanel : Panel
    {
        /// <summary>
        /// All are registered through Register, so each shares OnLayoutPropertyChanged; the
        /// defaults give 2 x 2 cells per screen and 12 columns in all.
        /// </summary>
        public static readonly DependencyProperty ScreenRowsProperty = Register("ScreenRows", typeof(int), 2);
        public static readonly DependencyProperty ScreenColumnsProperty = Register("ScreenColumns", typeof(int), 2);
        public static readonly DependencyProperty RowCountProperty = Register("RowCount", typeof(int), 2);
        public static readonly DependencyProperty ColumnCountProperty = Register("ColumnCount", typeof(int), 12);
        public static readonly DependencyProperty ScreenMarginProperty = Register("ScreenMargin", typeof(int), 2);
        public static readonly DependencyProperty ScreenTopMarginProperty = Register("ScreenTopMargin", typeof(int), 25);
        public static readonly DependencyProperty ScreenBottomMarginProperty = Register("ScreenBottomMargin", typeof(int), 10);
        public static readonly DependencyProperty MaxCellHeightProperty = Register("MaxCellHeight", typeof(double), 100.0);
        public static readonly DependencyProperty MaxCellWidthProperty = Register("MaxCellWidth", typeof(double), 100.0);
        public static readonly DependencyProperty CellPaddingProperty = Register("CellPadding", typeof(int), 2);

        private static DependencyProperty Register(string name, Type type, object defaultValue)
        {
            // Every property gets the same metadata: its default value and the change callback
            // below.
            return DependencyProperty.Register(name, type, typeof(FavoriteListBoxItemsPanel), new PropertyMetadata(defaultValue, OnLayoutPropertyChanged));
        }

        /// <summary>
        /// Only measure is invalidated; WPF follows a new measure with a new arrange, which picks
        /// up the calculator rebuilt in MeasureOverride.
        /// </summary>
        private static void OnLayoutPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FavoriteListBoxItemsPanel)d).InvalidateMeasure();
        }

        public int ScreenRows { get { return (int)GetValue(ScreenRowsProperty); } set { SetValue(ScreenRowsProperty, value); } }
        public int ScreenColumns { get { return (int)GetValue(ScreenColumnsProperty); } set { SetValue(ScreenColumnsProperty, value); } }
        public int RowCount { get { return (int)GetValue(RowCountProperty); } set { SetValue(RowCountProperty, value); } }
        public int ColumnCount { get { return (int)GetValue(ColumnCountProperty); } set { SetValue(ColumnCountProperty, value); } }
        public int ScreenMargin { get { return (int)GetValue(ScreenMarginProperty); } set { SetValue(ScreenMarginProperty, value); } }
        public int ScreenTopMargin { get { return (int)GetValue(ScreenTopMarginProperty); } set { SetValue(ScreenTopMarginProperty, value); } }
        public int ScreenBottomMargin { get { return (int)GetValue(ScreenBottomMarginProperty); } set { SetValue(ScreenBottomMarginProperty, value); } }
        public double MaxCellHeight { get { return (double)GetValue(MaxCellHeightProperty); } set { SetValue(MaxCellHeightProperty, value); } }
        public double MaxCellWidth { get { return (double)GetValue(MaxCellWidthProperty); } set { SetValue(MaxCellWidthProperty, value); } }
        public int CellPadding { get { return (int)GetValue(CellPaddingProperty); } set { SetValue(CellPaddingProperty, value); } }

        /// <summary>
        /// Number of screens: the columns divided into screens, a part screen counting as one.
        /// </summary>
        public int PageCount
        {
            get
            {
                // Guards the division below: with zero or negative ScreenColumns, one screen is
                // assumed.
                if (ScreenColumns <= 0)
                    return 1;
                // Ceiling division: with the defaults, 12 / 2 = 6 with no remainder, so 6 screens,
                // while 13 columns would give 6 + 1 = 7; Math.Max keeps at least one when
                // ColumnCount is 0 or less.
                return Math.Max(1, ColumnCount / ScreenColumns + (ColumnCount % ScreenColumns > 0 ? 1 : 0));
            }
        }

        /// <summary>
        /// Width of one screen.
        /// </summary>
        public double PageWidth
        {
            get { return GridCalculator.GetScreenWidth(); }
        }

        /// <summary>
        /// The calculator of the last layout pass (of the current values before the first).
        /// </summary>
        public FavoriteListBoxGridPositionCalculator GridCalculator
        {
            get
            {
                // Before the first measure there is no available size, so 0 x 0 is passed and
                // CreateCalculator derives the size from the cell settings.
                if (m_GridCalculator == null)
                    m_GridCalculator = CreateCalculator(0, 0);
                return m_GridCalculator;
            }
        }

        private FavoriteListBoxGridPositionCalculator m_GridCalculator;

        /// <summary>
        /// The calculator for a panel of the given size; a size not given is taken from the
        /// cells.
        /// </summary>
        protected virtual FavoriteListBoxGridPositionCalculator CreateCalculator(double width, double height)
        {
            int pageCount = PageCount;
            // An infinite or non-positive width is replaced by the natural width of all screens;
            // with the defaults, 6 x (100 x 2 + 2 x 3 + 2) = 6 x 208 = 1248.
            if (double.IsInfinity(width) || width <= 0)
                width = pageCount * (MaxCellWidth * ScreenColumns + CellPadding * (ScreenColumns + 1) + ScreenMargin);
            // Height of one screen, rows plus margins; with the defaults, 25 + (100 + 2) x 2 + 10
            // = 239.
            if (double.IsInfinity(height) || height <= 0)
                height = ScreenTopMargin + (MaxCellHeight + CellPadding) * ScreenRows + ScreenBottomMargin;
            // PageCount is copied onto the calculator so it works with the same count used for the
            // width above.
            return new FavoriteListBoxGridPositionCalculator(width, height, ColumnCount, RowCount, ScreenColumns, ScreenRows,
                ScreenMargin, ScreenTopMargin, ScreenBottomMargin, MaxCellWidth, MaxCellHeight, CellPadding) { PageCount = pageCount };
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Stored so ArrangeOverride and PageWidth use this pass's calculator; an infinite
            // available size is replaced inside CreateCalculator.
            m_GridCalculator = CreateCalculator(availableSize.Width, availableSize.Height);
            Size cell = new Size(m_GridCalculator.CellWidth, m_GridCalculator.CellHeight);
            // Every child is measured at the full cell size, and the panel's desired size ignores
            // what the children ask for.
            foreach (UIElement child in Children)
                child.Measure(cell);
            return new Size(m_GridCalculator.PanelWidth, m_GridCalculator.PanelHeight);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            FavoriteListBoxGridPositionCalculator calculator = GridCalculator;
            // The child index maps straight to a grid position, so the order of Children sets the
            // order on screen.
            for (int i = 0; i < Children.Count; i++)
            {
                Point position = calculator.GetPosition(i);
                Children[i].Arrange(new Rect(position.X, position.Y, calculator.CellWidth, calculator.CellHeight));
            }
            // Returns the size it was given, not the calculator's panel size.
            return finalSize;
        }
    }
}
