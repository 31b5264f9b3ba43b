/*
 * Supplies the about dialog's text as read-only properties, most of them taken from the
 * AppErrorDialogMessages resources. Nothing is stored, so every read recomputes its value.
 */
using System;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.MartiniWeb.Core.Resources;
using System.Windows;
using System.Windows.Browser;
using Calbelia.Harmony.Web.MartiniWeb.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Core.ViewModels
{
    public class AppAboutDialogViewModel : ViewModel
    {
        public string AboutTitle { get { return AppErrorDialogMessages.AboutTitle; } }
        /// <summary>
        /// Each read calls the hosting page's getAppVersion script function through the HTML
        /// bridge. A null result formats as "Version : " with nothing after it.
        /// </summary>
        public string VersionText { get { return string.Format("Version : {0}", HtmlPage.Window.Invoke("getAppVersion")); } }
        public string SysReqText { get { return AppErrorDialogMessages.SysReqText; } }
        public string WinReqText1 { get { return AppErrorDialogMessages.WinReqText1; } }
        public string WinReqText2 { get { return ""; } }
        public string MacReqText1 { get { return AppErrorDialogMessages.MacReqText1; } }
        public string MacReqText2 { get { return ""; } }
        public string CopyrightText { get { return AppErrorDialogMessages.CopyrightText; } }
        public string OkText { get { return AppErrorDialogMessages.OkText; } }
        public string ClearCacheWarningText { get { return AppErrorDialogMessages.ClearCacheWarningText; } }
    }
}
