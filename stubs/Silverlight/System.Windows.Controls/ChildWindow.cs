// Stand-in for the Silverlight SDK's ChildWindow (System.Windows.Controls): a modal window shown in a popup
// over the page. Show opens the popup; setting DialogResult or Close raises Closing (which may cancel),
// closes the popup and raises Closed. Nothing is drawn.
using System.ComponentModel;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    public partial class ChildWindow : ContentControl
    {
        readonly Popup popup = new Popup();
        bool? dialogResult;

        public event EventHandler<CancelEventArgs> Closing;

        public event EventHandler Closed;

        /// <summary>Setting it closes the window.</summary>
        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                Close();
            }
        }

        public void Show()
        {
            popup.Child = this;
            popup.IsOpen = true;
        }

        public void Close()
        {
            var args = new CancelEventArgs();
            EventHandler<CancelEventArgs> closing = Closing;
            if (closing != null)
                closing(this, args);
            if (args.Cancel)
                return;
            popup.IsOpen = false;
            popup.Child = null;
            EventHandler closed = Closed;
            if (closed != null)
                closed(this, EventArgs.Empty);
        }
    }
}
