using System;
using C1.Silverlight.RichTextBox.Documents;

namespace C1.Silverlight.RichTextBox
{
    /// <summary>
    /// These is for internal usage only.
    /// </summary>
    /// <exclude/>
    public class RequestNavigateEventArgs : EventArgs
    {
        /// <summary>
        /// These is for internal usage only.
        /// </summary>
        /// <exclude/>
        public RequestNavigateEventArgs(C1Hyperlink hyperlink)
        {
            // Assigned once here; the private setter keeps the link fixed for every handler. A
            // null link is stored as given, since nothing is checked.
            Hyperlink = hyperlink;
        }

        /// <summary>
        /// These is for internal usage only.
        /// </summary>
        /// <exclude/>
        public C1Hyperlink Hyperlink { get; private set; }
    }
}
