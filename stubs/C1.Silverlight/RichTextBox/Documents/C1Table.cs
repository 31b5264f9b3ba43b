// Stand-in for the ComponentOne rich text table elements (C1.Silverlight.RichTextBox.Documents).
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace C1.Silverlight.RichTextBox.Documents
{
    public partial class C1Table : C1Block
    {
        public static readonly StyleProperty BorderSpacingProperty = new StyleProperty(new Size(), false);
        public static readonly StyleProperty BorderCollapseProperty = new StyleProperty(false, false);

        public C1Table()
        {
            Columns = new List<C1TableColumn>();
        }

        public List<C1TableColumn> Columns { get; private set; }

        public bool BorderCollapse
        {
            get { return GetValue<bool>(BorderCollapseProperty); }
            set { SetValue(BorderCollapseProperty, value); }
        }
    }

    public partial class C1TableColumn
    {
        public C1TableColumn()
        {
            Width = C1Length.Auto;
        }

        public C1Length Width { get; set; }

        public Brush Background { get; set; }
    }

    public partial class C1TableRowGroup : C1Block
    {
    }

    public partial class C1TableRow : C1Block
    {
    }

    public partial class C1TableCell : C1Block
    {
        public static readonly StyleProperty ColumnSpanProperty = new StyleProperty(1, false);
        public static readonly StyleProperty RowSpanProperty = new StyleProperty(1, false);

        public int ColumnSpan
        {
            get { return GetValue<int>(ColumnSpanProperty); }
            set { SetValue(ColumnSpanProperty, value); }
        }

        public int RowSpan
        {
            get { return GetValue<int>(RowSpanProperty); }
            set { SetValue(RowSpanProperty, value); }
        }

        /// <summary>The next cell of the row (null after the last one).</summary>
        public new C1TableCell NextSibling { get { return base.NextSibling as C1TableCell; } }
    }
}
