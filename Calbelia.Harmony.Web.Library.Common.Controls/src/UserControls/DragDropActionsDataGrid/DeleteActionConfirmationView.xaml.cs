using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid
{
    public partial class DeleteActionConfirmationView
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteActionConfirmationView"/> class.
        /// </summary>
        /// <param name="titleText">Text to appear in the title box of this dialog.</param>
        /// <param name="confirmationText">Text to appear in the confirmation TextBlock.</param>
        public DeleteActionConfirmationView(string titleText, string confirmationText)
        {
            // InitializeComponent must run first, or DeleteConfirmationText is still null when its
            // text is set below.
            InitializeComponent();
            // Title is the ChildWindow title, not a field on this class.
            Title = titleText;
            DeleteConfirmationText.Text = confirmationText;
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// OKButton Click event handler. Sets dialog result to true and closes window.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a ChildWindow closes it, so no explicit Close call is
            // needed.
            DialogResult = true;
        }

        /// <summary>
        /// Cancelbutton Click event handler. Sets dialog result to false and closes window. 
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        #endregion

        /// <summary>
        /// gets and sets the index of the item we will be removing from the grid on confirmation.
        /// </summary>
        public int DeleteActionIndex { get; set; }
    }
}
