using System;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid.ViewModel
{
    /// <summary>
    /// Sent with the view model's request that the grid reopen the edit it kept aside.
    /// </summary>
    public class RetainActionEventArgs : EventArgs
    {
        /// <summary>
        /// The command to select in the reopened edit; null keeps the selection.
        /// </summary>
        public LanguageCommand LanguageCommand { get; set; }
    }
}
