namespace C1.Silverlight.RichTextBox
{
    using C1.Silverlight.RichTextBox.Documents;

    using System;

    /// <exclude/>
    public class TextDragMoveEventArgs : EventArgs
    {
        /// <exclude/>
        public C1TextPointer Position { get; set; }
    }
}
