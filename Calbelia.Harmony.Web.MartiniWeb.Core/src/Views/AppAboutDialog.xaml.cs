/*
 * Shows the about dialog as a ChildWindow; holding Ctrl while clicking the stack panel launches
 * the page's LaunchRRT script and closes the dialog.
 */
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Core.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Core.Views
{
    public partial class AppAboutDialog : ChildWindow
    {
        /// <summary>
        /// Set while Ctrl is held down; releasing any key clears it.
        /// </summary>
        bool openRRT = false;
        public AppAboutDialog()
        {
            InitializeComponent();
        }
        #region ViewModels
        public AppAboutDialogViewModel AppAboutDialogViewModel { get; set; }
        #endregion

        private void btnDone_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the ChildWindow.
            this.DialogResult = true;
        }

        private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (openRRT)
            {
                HtmlPage.Window.Invoke("LaunchRRT");
                this.DialogResult = true;
            }
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Ctrl)
            {
                openRRT = true;
            }
        }

        private void Grid_KeyUp(object sender, KeyEventArgs e)
        {
            openRRT = false;
        }
    }
}
