using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Core.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Core.Views
{
    public partial class SubmitLogConfirmationView : ChildWindow
    {
        public SubmitLogConfirmationView()
        {
            InitializeComponent();
        }
    
        #region Event Handlers

        /// <summary>
        /// Called when OK button gets clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // True means the user confirmed submitting the logs.
            this.DialogResult = true;
        }

        /// <summary>
        /// Called when cancel button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // False means the user cancelled; callers tell the two apart by this result.
            this.DialogResult = false;
        }

        #endregion
    }
}
