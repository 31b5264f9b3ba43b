/*
 * Event arguments holding a text position fixed at construction, plus a Handled flag that handlers
 * can set.
 */
namespace C1.Silverlight.RichTextBox
{
    using C1.Silverlight.RichTextBox.Documents;

    using System;

    /// <exclude/>
    public class TextDropEventArgs : EventArgs
    {
        /// <exclude/>
        public C1TextPointer Position
        {
            get;
            // Only the internal constructor assigns Position, so handlers can read it but not
            // change it.
            private set;
        }

        /// <exclude/>
        public Boolean Handled { get; set; }

        /// <exclude/>
        internal TextDropEventArgs(C1TextPointer position)
        {
            this.Position = position;
        }
    }
}
