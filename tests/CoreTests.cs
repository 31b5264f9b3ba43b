/*
 * UI tests for the core application: the error dialog and its log link, the page's context menu,
 * and the cancel-confirmation panel alongside a floating media window. Dialogs are shown as
 * popups, and the facts read VisualTreeHelper.GetOpenPopups to see whether one is up. Clicks are
 * raised by invoking the protected OnClick through reflection. The two classes in the
 * "GlobalState" collection set GlobalState paths and read the static log, so they run one at a
 * time. Facts that need an application create one only when none is current.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls;
using System.Windows;
using System.Windows.Media;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Core.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Core.Views;
using Xunit;
using MediaPreview = Calbelia.Harmony.Web.Library.Common.Controls.UserControls.MediaPreview.MediaPreview;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;

namespace Calbelia.Harmony.Web.Tests
{
    [Collection("GlobalState")]
    public class CoreDialogTests
    {
        /// <summary>
        /// Sets showViewLog, which the log-link fact expects to make the link visible, and
        /// appErrorOpen, which Done must reset to false. It then shows a dialog for an UnknownError
        /// whose UIKeepAlive comes from the caller.
        /// </summary>
        static AppErrorDialog ShowError(bool keepAlive)
        {
            GlobalState.SetValue<string>("/martiniWeb/showViewLog", "true");
            GlobalState.SetValue<bool>("/martiniWeb/appErrorOpen", true);
            var dialog = new AppErrorDialog
            {
                AppErrorDialogViewModel = new AppErrorDialogViewModel
                {
                    RaisedException = new ApplicationException { ErrorCode = CustomErrorCodes.UnknownError, UIKeepAlive = keepAlive }
                }
            };
            dialog.Show();
            return dialog;
        }

        [Fact]
        public void TheErrorDialogClosesOnDoneAndTellsTheViews()
        {
            int closedMessages = 0;
            Action<ExceptionDialogClosedMessage> count = m => closedMessages++;
            // Messenger is static, so the counting handler is unsubscribed in finally; otherwise
            // later facts would keep incrementing a stale counter.
            Messenger.Subscribe(count);
            try
            {
                AppErrorDialog dialog = ShowError(true);
                Assert.Contains(VisualTreeHelper.GetOpenPopups(), p => p.Child == dialog);

                // The Done handler is called directly with null sender and arguments. It must send
                // exactly one ExceptionDialogClosedMessage, set DialogResult to true, remove the
                // popup and clear appErrorOpen.
                dialog.btnDone_Click(null, null);

                Assert.Equal(1, closedMessages);
                Assert.True(dialog.DialogResult);
                Assert.DoesNotContain(VisualTreeHelper.GetOpenPopups(), p => p.Child == dialog);
                Assert.False(GlobalState.GetValue<bool>("/martiniWeb/appErrorOpen"));
            }
            finally
            {
                Messenger.Unsubscribe(count);
            }
        }

        [Fact]
        public void TheErrorDialogsLogLinkShowsTheClientSideLog()
        {
            // A known entry is logged first, so that the log view's text can then be searched for
            // "CoreTest=logged".
            ClientSideLogger.Log(TargetOperation.NotSet, UserEventType.InternalEvent, TargetType.MartiniCoreApp, SubType.OperationSucceeded,
                new NameValuePair { Name = "CoreTest", Value = "logged" });
            AppErrorDialog dialog = ShowError(true);
            var link = (ButtonBase)dialog.FindName("ShowLogLink");
            Assert.Equal(Visibility.Visible, link.Visibility);

            // a click, as the button raises it
            typeof(ButtonBase).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, null);

            // Last() takes the most recently opened log dialog, in case an earlier one is still
            // among the open popups.
            ViewLogsDialog logs = VisualTreeHelper.GetOpenPopups().Select(p => p.Child).OfType<ViewLogsDialog>().Last();
            var log = (ClientSideLog)logs.FindName("ClientSideLog");
            // Calling RefreshLogs with an empty string fills LogText from the client-side log
            // before it is read.
            log.RefreshLogs(string.Empty);
            Assert.Contains("CoreTest=logged", ((TextBox)log.FindName("LogText")).Text);
            // Both dialogs are closed so that their popups do not stay open for later facts.
            logs.Close();
            dialog.Close();
        }
    }

    [Collection("GlobalState")]
    public class PageMenuTests
    {
        /// <summary>The page as the core shows it: in a running application.</summary>
        static Calbelia.Harmony.Web.MartiniWeb.Core.Page NewPage()
        {
            // The page needs Application.Current, so one is created only when no earlier fact has
            // made it already.
            if (Application.Current == null)
                new Application();
            return new Calbelia.Harmony.Web.MartiniWeb.Core.Page();
        }

        /// <summary>
        /// OnClick is protected, so reflection is used to raise the click the way the control
        /// itself would.
        /// </summary>
        static void Click(object menuItem)
        {
            menuItem.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menuItem, null);
        }

        [Fact]
        public void ClearingTheCacheOnAPageWithoutItsScriptShowsNoWarning()
        {
            // With Window.Script set to null the page has no clearCache script. The menu click
            // then opens no warning and logs a message that mentions clearCache.
            System.Windows.Browser.HtmlPage.Window.Script = null;
            var page = NewPage();
            Click(page.FindName("contextMenuItemCache"));

            Assert.Empty(VisualTreeHelper.GetOpenPopups().Select(p => p.Child).OfType<ClearCacheWarning>());
            // the page's missing clearCache script is what stopped it, and it is logged
            Assert.Contains(ClientSideLogger.GetLogs(), entry => entry.Parameters.Values.Any(v => v != null && v.Contains("clearCache")));
        }
    }

    public class CancelConfirmationTests
    {
        [Fact]
        public void ConfirmingLeavesTheTaskAndAbortingClosesThePanel()
        {
            // The control starts collapsed. AbortCancel raises CancelAborted but collapses the
            // control only after its template's closing state, hence the dispatcher run.
            // ConfirmCancel raises CancelConfirmed and collapses the control at once.
            var control = new CancelConfirmationControl();
            int confirmed = 0, aborted = 0;
            control.CancelConfirmed += (s, e) => confirmed++;
            control.CancelAborted += (s, e) => aborted++;
            Assert.Equal(Visibility.Collapsed, control.Visibility);

            control.OpenConfirmationDialog();
            Assert.Equal(Visibility.Visible, control.Visibility);
            control.AbortCancel();
            System.Windows.Threading.Dispatcher.Main.Run(TimeSpan.FromMilliseconds(100)); // the template's Closing state
            Assert.Equal(Visibility.Collapsed, control.Visibility);
            Assert.Equal(0, confirmed);
            Assert.Equal(1, aborted);

            control.OpenConfirmationDialog();
            control.ConfirmCancel();
            Assert.Equal(Visibility.Collapsed, control.Visibility);
            Assert.Equal(1, confirmed);
            Assert.Equal(1, aborted);
        }

        /// <summary>A video opened from a media preview floats in its own window, which the cancel
        /// confirmation hides while it is up and shows again after; closing it drops it.</summary>
        [Fact]
        public void AMediaWindowStepsAsideWhileTheConfirmationIsUp()
        {
            if (Application.Current == null)
                new Application();
            var preview = new MediaPreview { VideoSource = "http://127.0.0.1/v.mp4", WindowWidth = 320, WindowHeight = 240 };
            // Clicking the preview's link opens the video in MediaWindowInstance, a static that
            // this fact reads afterwards.
            preview.HyperlinkButton_Click(null, null);
            var window = MediaPreview.MediaWindowInstance;
            var control = new CancelConfirmationControl();

            control.OpenConfirmationDialog();
            // Opening the confirmation collapses the media window. Aborting it makes the window
            // visible again once the closing state has run.
            Assert.Equal(Visibility.Collapsed, window.Visibility);
            control.AbortCancel();
            System.Windows.Threading.Dispatcher.Main.Run(TimeSpan.FromMilliseconds(100));
            Assert.Equal(Visibility.Visible, window.Visibility);
            window.Close();
            // Closing the window sets the static MediaWindowInstance back to null.
            Assert.Null(MediaPreview.MediaWindowInstance);
        }
    }
}
