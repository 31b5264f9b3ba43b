/*
 * Event arguments that carry only a Handled flag, which handlers can set to mark the event as
 * processed.
 */
namespace C1.Silverlight.RichTextBox
{
    using C1.Silverlight.RichTextBox.Documents;

    using System;

    /// <exclude/>
    public class ClipboardEventArgs : EventArgs
    {
        /// <exclude/>
        public Boolean Handled 
        { 
            get; 
            set; 
        }
    }
}
