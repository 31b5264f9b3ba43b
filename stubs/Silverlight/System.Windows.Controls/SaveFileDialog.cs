// Stand-in for Silverlight's SaveFileDialog (System.Windows.dll): it keeps its extension and filter;
// with no user at the page, ShowDialog chooses no file, and OpenFile fails as it does with none chosen.
using System.IO;

namespace System.Windows.Controls
{
    public sealed partial class SaveFileDialog
    {
        public string DefaultExt { get; set; }

        public string Filter { get; set; }

        public bool? ShowDialog()
        {
            return false;
        }

        public Stream OpenFile()
        {
            throw new InvalidOperationException("No file was selected.");
        }
    }
}
