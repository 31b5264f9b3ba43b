using System;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid.ViewModel
{
    /// <summary>
    /// Sent with the view model's request that the grid settle its pending edit.
    /// </summary>
    public class UpdateChangesEventArgs : EventArgs
    {
        /// <summary>
        /// True when the pending edit is to be validated and committed; false when it is only
        /// to be closed.
        /// </summary>
        public bool ValidateAndCommit { get; set; }
    }
}
