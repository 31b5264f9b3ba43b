using System;
using System.Windows.Controls;
using C1.Silverlight;
using System.Windows;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid
{
    /// <summary>
    /// Represents interaction logic for the MHDragDropEventArgs.
    /// </summary>
    /// <remarks>
    /// Is used along with the C1DataGrid control.
    /// </remarks>
    public class MHDragDropEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the DragDropEventArg property.
        /// The DragDropEventArg specifies the type of argument
        /// that is to be handled by the MHDragDropEventHandler.
        /// </summary>
        /// <value>The Drag and Drop Event Argument.</value>
        public DragDropEventArgs DragDropEventArg { get; set; }

        /// <summary>
        /// Gets or sets the Cancel property.
        /// The Cancel specifies the Cancellation attribute that only
        /// has its use in the DragDropEventArgs.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
