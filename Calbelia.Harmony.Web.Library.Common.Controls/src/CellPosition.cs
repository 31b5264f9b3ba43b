namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// A cell of a grid of icons: its column (counted across all pages) and its row.
    /// </summary>
    public class CellPosition
    {
        public int Column { get; set; }

        public int Row { get; set; }
    }
}
