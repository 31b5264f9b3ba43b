using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Core.Views
{ 
    /// <summary>
    /// ViewLogDialog window.
    /// </summary>
    public partial class ViewLogsDialog : ChildWindow
    {
        public ViewLogsDialog()
        {
            InitializeComponent();
            // As the page's log popup: the client-side log's entries.
            ClientSideLog.RefreshLogs(string.Empty);
        }

        /// <summary>
        /// Closing always reports true, since this dialog only displays the client-side log.
        /// </summary>
        private void closeClientSidePopupControl_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
