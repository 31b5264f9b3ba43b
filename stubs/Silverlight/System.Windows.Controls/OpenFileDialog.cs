// Stand-in for Silverlight's OpenFileDialog: the plug-in's file picker. No one sits at this page to pick a file,
// so ShowDialog returns false (the user cancelled) and File stays null.
using System.IO;

namespace System.Windows.Controls
{
    public sealed partial class OpenFileDialog
    {
        public string Filter { get; set; }

        public bool Multiselect { get; set; }

        public FileInfo File { get; private set; }

        public bool? ShowDialog()
        {
            return false;
        }
    }
}
