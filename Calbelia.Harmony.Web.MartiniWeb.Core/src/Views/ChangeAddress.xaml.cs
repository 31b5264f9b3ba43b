/*
 * Lets the user edit the page address. The text box starts with the current document URI, and Done
 * sends the trimmed text to the page's ChangeAddress script function before closing.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Core.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Core.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Core.Views
{
    public partial class ChangeAddress : ChildWindow
    {
        public ChangeAddress()
        {
            InitializeComponent();

            try
            {
                this.addressBarText.Text = string.Format("{0}", HtmlPage.Document.DocumentUri);
            }
            catch
            {
                // If reading the document URI throws, the box starts empty rather than the
                // constructor failing.
                this.addressBarText.Text = string.Empty;
            }
        }

        public ViewModels.AppAboutDialogViewModel AppAboutDialogViewModel { get; set; }

        private void btnDone_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Blank or whitespace-only text skips the script call entirely.
                if (!string.IsNullOrEmpty(this.addressBarText.Text) && !string.IsNullOrEmpty(this.addressBarText.Text.Trim()))
                {
                    HtmlPage.Window.Invoke("ChangeAddress", new string[] { this.addressBarText.Text.Trim() });
                }
            }
            catch
            {
            }

            // The dialog closes with true even when the script call failed, because that exception
            // is swallowed.
            this.DialogResult = true;
        }
    }
}
