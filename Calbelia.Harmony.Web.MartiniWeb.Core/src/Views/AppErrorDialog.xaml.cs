/*
 * Shows an application error and, when Done is clicked, picks how to recover from the error code
 * and UIKeepAlive flag on AppErrorDialogViewModel. Callers must set that view model before Done is
 * clicked, because the handler reads it on every path. The constructor shows a view-log link when
 * the global showViewLog setting is "true", ignoring case.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.MartiniWeb.Core.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Core.Resources;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Core.Views
{
    public partial class AppErrorDialog : ChildWindow
    {
        public AppErrorDialog()
        {
            InitializeComponent();
            //set visiblity
            if (GlobalState.GetValue<string>("/martiniWeb/showViewLog").ToLower().Equals("true"))
            {
                this.ShowLogLink.Visibility = Visibility.Visible;
            }
        }

        public ViewModels.AppErrorDialogViewModel AppErrorDialogViewModel { get; set; }

        public void btnDone_Click(object sender, RoutedEventArgs e)
        {
            // The open flag is cleared before branching, so it resets on every outcome, including
            // logout.
            GlobalState.SetValue<bool>("/martiniWeb/appErrorOpen", false);
            // Disabling Done stops a second click from repeating the close or logout.
            btnDone.IsEnabled = false;

            if (AppErrorDialogViewModel.ErrorCode == CustomErrorCodes.SessionAlreadyInUse)
            {
                // For a session already in use, the browser window is closed through script
                // instead of logging out.
                HtmlPage.Window.Invoke("close");
            }
            else if (AppErrorDialogViewModel.UIKeepAlive)
            {
                // Subscribers learn that the dialog closed, and only the dialog is dismissed while
                // the app keeps running.
                Messenger.Publish<ExceptionDialogClosedMessage>(new ExceptionDialogClosedMessage());
                this.DialogResult = true;
            }
            else
            {
                // The logout argument is false only for DuplicateLogin and true for every other
                // code.
                ServiceLocator.GetInstance().Get<LoginController>().Logout(AppErrorDialogViewModel.ErrorCode != CustomErrorCodes.DuplicateLogin);
            }
        }

        private void ShowLogLink_Click(object sender, RoutedEventArgs e)
        {
            ViewLogsDialog dialog = new ViewLogsDialog();
            dialog.Show();
        }

    }
}
