/*
 * Hosts the application's root page. It scales a fixed 1000×720 layout to the browser window and
 * fills the leftover space with borders. It also wires keyboard-triggered dialogs, a context menu
 * for clearing the cache and showing an about box, and debug links that display client, hub and
 * remote logs. On load it reads GlobalState flags to decide which controls appear, subscribes to
 * log-submission messages, and in host app mode asks the account service whether a service-down
 * notice must be shown. Log submission is a chain of completion events on the log model, and each
 * step unsubscribes itself before starting the next.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Data.RestPlatform;
using Calbelia.Harmony.Web.MartiniWeb.Core.ViewModels;
using Calbelia.Harmony.Web.Data.Web.LoggerManager;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Core.Views;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Models.UserAccount;
using Calbelia.Harmony.Web.MartiniWeb.Core.Resources;
using System.Windows.Media.Effects;
using TargetType = Calbelia.Harmony.Web.Library.Common.TargetType;
using SubType = Calbelia.Harmony.Web.Library.Common.SubType;
using UserEventType = Calbelia.Harmony.Web.Library.Common.UserEventType;

namespace Calbelia.Harmony.Web.MartiniWeb.Core
{
    public partial class Page : UserControl
    {
        #region Page Size Const
                /// <summary>
                /// Design size of the layout; Content_Resized scales everything relative to these
                /// dimensions.
                /// </summary>
                private const double PAGE_WIDTH = 1000.0;
                private const double PAGE_HEIGHT = 720.0;
                /// <summary>
                /// Log model taken from LogErrorModel.Instance in the constructor; the
                /// log-submission chain attaches its handlers to it.
                /// </summary>
                private LogErrorModel model;
                #endregion

                /// <summary>
                /// Remote communicator read from GlobalState. Each log-link click refreshes it, as
                /// does the HBusCommunicator getter, and the click handlers read it before the
                /// refresh to fill the busy flag in their log entries.
                /// </summary>
                private RemoteCommunicator remoteCommunicator { get; set; }
                /// <summary>
                /// Filled by injection when available; PostErrorLog creates one on demand if it is
                /// still null.
                /// </summary>
                [Inject]
                public RestPlatformCommunicator RestPlatformCommunicator { get; set; }
                private Calbelia.Harmony.Web.Library.Models.RemoteUpdate.HBusCommunicator hbusCommunicator;
                /// <summary>
                /// Wraps the remote communicator in an HBusCommunicator on first read. Later reads
                /// reuse the same wrapper even if GlobalState holds a different communicator,
                /// unless the setter replaces it.
                /// </summary>
                public Calbelia.Harmony.Web.Library.Models.RemoteUpdate.HBusCommunicator HBusCommunicator
                {
                    get
                    {
                        if (hbusCommunicator == null)
                        {
                            // Side effect: this also updates the remoteCommunicator field.
                            remoteCommunicator = GlobalState.GetValue<RemoteCommunicator>("/martiniweb/rcommreference");
                            hbusCommunicator = new HBusCommunicator(remoteCommunicator);
                        }

                        return hbusCommunicator;

                    }
                    set
                    {
                        hbusCommunicator = value;
                    }
                }
                private bool isTranslated;

                ///<summary>
                /// Constructor
                /// </summary>
                public Page()
                {
                    // InitializeComponent must run first so the named XAML elements (menu items,
                    // RootScale) exist before they are used below.
                    InitializeComponent();
                    contextMenuItemCache.Header = AppErrorDialogMessages.ClearCacheText;
                    contextMenuItemAbout.Header = AppErrorDialogMessages.AboutText;
                    // Hooks window resizing only when RootScale was created by the XAML.
                    SetupScaling();
                    this.Loaded += Page_Loaded;
                    model = LogErrorModel.Instance;
                    // These are static events, so the handlers keep this page referenced for as
                    // long as they stay subscribed.
                    KeyDownHelper.OnShowAddressBar += OnShowAddressBar;
                    KeyDownHelper.OnShowRRT += OnShowRRT;
                }


                /// <summary>
                /// Logs the key event, then opens a ChangeAddress dialog bound to a fresh
                /// AppAboutDialogViewModel.
                /// </summary>
                public void OnShowAddressBar(object sender, System.EventArgs e)
                {
                    ClientSideLogger.Log(TargetOperation.FF_KEY_DOWN_EVENT_DETECTED, UserEventType.UserActivity, TargetType.LogoSilver, SubType.Silverlight,
                                                new NameValuePair
                                                {
                                                    Name = "comment",
                                                    Value = "OnShowAddressBar"
                                                });
                    var changeAddress = new Calbelia.Harmony.Web.MartiniWeb.Core.Views.ChangeAddress { AppAboutDialogViewModel = new AppAboutDialogViewModel() };
                    // The same view model instance serves as the property value and as the
                    // DataContext, so bindings and code-behind share it.
                    changeAddress.DataContext = changeAddress.AppAboutDialogViewModel;
                    changeAddress.Show();
                }

                public void OnShowRRT(object sender, System.EventArgs e)
                {
                    // Any exception from the logging call or the browser script call is swallowed,
                    // so a failed launch has no visible effect.
                    try
                    {
                        ClientSideLogger.Log(TargetOperation.FF_KEY_DOWN_EVENT_DETECTED, UserEventType.UserActivity, TargetType.LogoSilver, SubType.Silverlight,
                                                new NameValuePair
                                                {
                                                    Name = "comment",
                                                    Value = "OnShowRRT"
                                                });
                        // Calls the LaunchRRT function defined in the hosting HTML page.
                        HtmlPage.Window.Invoke("LaunchRRT");
                    }
                    catch { }
                }

                /// <summary>
                /// Called when user choose to submit hub logs and remote logs
                /// </summary>
                /// <param name="message"></param>
                public void SubmitLogsToBackend(SubmitLogsMessage message)
                {
                    // First step of the chain: update client-side logs;
                    // model_ClientSideLoggingCompleted then sends remote and hub logs, and the
                    // last handler shows a confirmation. Each handler removes itself, so repeated
                    // submissions do not stack handlers on the model.
                    model.ClientSideLoggingCompleted += model_ClientSideLoggingCompleted;
                    model.UpdateLog();                    
                }

                void model_ClientSideLoggingCompleted(object sender, EventArgs e)
                {
                    // Unsubscribing before starting the next step makes this handler run once per
                    // submission.
                    model.ClientSideLoggingCompleted -= model_ClientSideLoggingCompleted;
                    model.RemoteAndHubLoggingCompleted += model_RemoteAndHubLoggingCompleted;  
                    model.LogRemoteAndHubLogs();                  
                }

                void model_RemoteAndHubLoggingCompleted(object sender, EventArgs e)
                {
                    model.RemoteAndHubLoggingCompleted -= model_RemoteAndHubLoggingCompleted;

                    // Shown only after both logging steps have completed.
                    var logConfirmationView = new SubmitLogConfirmationView();
                    logConfirmationView.Show();
                }
                /// <summary>
                /// Hide context menu if not in host app mode
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                private void Page_Loaded(object sender, RoutedEventArgs e)
                {
                    // The context menu (clear cache, about) is available only in host app mode.
                    if (!GlobalState.GetValue<bool>("/martiniWeb/hostAppMode"))
                    {
                        contextMenu.Visibility = Visibility.Collapsed;
                    }

                    // The flag is stored as a string and lower-cased before comparing, so "True"
                    // and "TRUE" also enable the log links.
                    if (GlobalState.GetValue<string>("/martiniWeb/showViewLog").ToLower().Equals("true"))
                    {
                        ShowLogLink.Visibility = Visibility.Visible;
                        ShowRemoteLogLink.Visibility = Visibility.Visible;
                        ShowHubLogLink.Visibility = Visibility.Visible;
                        ShowEnvName.Visibility = Visibility.Visible;
                        try
                        {
                            // Reading the document URI can fail outside a browser page; the label
                            // then keeps its default content.
                            ShowEnvName.Content = "Environment : " + HtmlPage.Document.DocumentUri.Host;
                        }
                        catch { }                        
                    }
                   
                    // Applies scaling once at load, since Resized fires only on later changes to
                    // the window size.
                    Content_Resized(this, null);

                    //Changing login animation, logo and background color
                    Page_Horizon.LoaderAnimation = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "loader.gif";
                    Page_Horizon.Background = new SolidColorBrush(Color.FromArgb(17, 148, 246, 1));
                    // Any previewMode above zero (for example 1 or 2) selects the beta logo; zero
                    // or below selects the normal one.
                    if (GlobalState.GetValue<int>("/martiniWeb/previewMode") > 0)
                        Page_Horizon.CalbeliaLogo = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "CalbeliaLogo_Beta.png";
                    else
                        Page_Horizon.CalbeliaLogo = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "CalbeliaLogo.png";

                    //Submit hub and remote logs
                    Messenger.Subscribe<SubmitLogsMessage>((Action<SubmitLogsMessage>)this.SubmitLogsToBackend);

                    // Check for service down
                    if (GlobalState.GetValue<bool>("/martiniWeb/hostAppMode"))
                    {
                        // Asked only in host app mode; the answer arrives asynchronously in
                        // uadClient_GetAdminConfigCompleted.
                        checkIntermittent();
                    }
                }

                private void checkIntermittent()
                {
                    try
                    {
                        UserAccountDirectorClient uadClient = HarmonyPlatformServices.Instance.UserAccountDirectorClient;
                        // The handler is attached before the async call so the completion is not
                        // missed.
                        uadClient.GetAdminConfigCompleted += new EventHandler<GetAdminConfigCompletedEventArgs>(uadClient_GetAdminConfigCompleted);
                        uadClient.GetAdminConfigAsync();
                    }
                    catch (Exception ex)
                    {
                        try
                        {

                            // Posts the stack trace text. PostErrorLog parses it with
                            // JObject.Parse, so text that is not a JSON object throws and reaches
                            // the inner catch, which only writes to the console.
                            PostErrorLog(ex.StackTrace);
                        }
                        catch (Exception exx)
                        {
                            Console.WriteLine(String.Format("GetAdminConfig exception: {0}", exx.ToString()));
                        }
                    }

                }

                private void uadClient_GetAdminConfigCompleted(object sender, GetAdminConfigCompletedEventArgs e)
                {
                    // The dialog appears only when the call succeeded, returned a result and the
                    // admin config asks for it; an error, a null result or a false flag shows
                    // nothing.
                    if ((e.Error == null) && (e.Result != null) && (e.Result.IntermittentServiceDownRequired))
                    {
                        AppIntermittentDialog intermittentDialog = new AppIntermittentDialog();
                        AppIntermittentDialogViewModel intermittentViewModel = new AppIntermittentDialogViewModel();
                        intermittentDialog.DataContext = intermittentViewModel;
                        // The message text comes straight from the admin config response.
                        intermittentDialog.intermittentMessage.Text = e.Result.IntermittentServiceDownMessage;
                        intermittentDialog.Show();
                    }
                }


                /// <summary>
                /// Builds a new ScaleTransform in code and hooks resizing, for use when RootScale
                /// is not supplied by the XAML.
                /// </summary>
                protected void InitializeProgrammaticComponent()
                {
                    RootScale = new ScaleTransform();
                    SetupScaling();
                }

                #region Scaling
                public double StartingWidth { get; private set; }
                public double StartingHeight { get; private set; }
                /// <summary>
                /// Subscribes Content_Resized to host resize events only when RootScale exists,
                /// since Content_Resized writes to it.
                /// </summary>
                private void SetupScaling()
                {
                    if (RootScale != null)
                    {
                        Application.Current.Host.Content.Resized += Content_Resized;
                    }
                }
                /// <summary>
                /// Fits the 1000×720 design into the host area with uniform scaling, centers it,
                /// and fills the margins with border elements. Example: a 1500×720 host gives
                /// ratios 1.5 and 1.0, so the scale is 1.0. The X offset is (1500 − 1000) / 2 = 250
                /// and the Y offset is 0, so the left and right borders are 250 wide and the top
                /// and bottom borders are collapsed.
                /// </summary>
                protected void Content_Resized(object sender, EventArgs e)
                {
                    var height = Application.Current.Host.Content.ActualHeight;
                    var width = Application.Current.Host.Content.ActualWidth;

                    var widthRatio = width / PAGE_WIDTH;
                    var heightRatio = height / PAGE_HEIGHT;
                    // Taking the smaller ratio keeps the whole page visible and preserves its
                    // aspect ratio.
                    var ratio = Math.Min(widthRatio, heightRatio);

                    RootScale.ScaleX = ratio;
                    RootScale.ScaleY = ratio;

                    // Half of the unused width or height goes on each side, which centers the
                    // scaled page.
                    RootTranslate.X = (width - PAGE_WIDTH * ratio) / 2.0;
                    RootTranslate.Y = (height - PAGE_HEIGHT * ratio) / 2.0;

                    // The borders cover the margins and collapse when the page fills that
                    // dimension exactly (offset zero or less).
                    if (RootTranslate.X > 0)
                    {
                        LeftBorder.Visibility = Visibility.Visible;
                        LeftBorder.Width = RootTranslate.X;

                        RightBorder.Visibility = Visibility.Visible;
                        RightBorder.Width = RootTranslate.X;
                    }
                    else
                    {
                        LeftBorder.Visibility = Visibility.Collapsed;
                        RightBorder.Visibility = Visibility.Collapsed;
                    }

                    if (RootTranslate.Y > 0)
                    {
                        TopBorder.Visibility = Visibility.Visible;
                        TopBorder.Height = RootTranslate.Y;

                        BottomBorder.Visibility = Visibility.Visible;
                        BottomBorder.Height = RootTranslate.Y;
                    }
                    else
                    {
                        TopBorder.Visibility = Visibility.Collapsed;
                        BottomBorder.Visibility = Visibility.Collapsed;
                    }
                }
                #endregion Scaling

                private void closeClientSidePopupControl_Click(object sender, RoutedEventArgs e)
                {
                    LogViewPopupControl.CloseDialog();
                }

                private void ShowLogLink_Click(object sender, RoutedEventArgs e)
                {
                    LogViewPopupControl.OpenDialog();
                    // Passes no external text, unlike the hub and remote paths, which pass the log
                    // text to display.
                    ClientSideLog.RefreshLogs(String.Empty);
                }

                private void ShowHubLogLink_Click(object sender, RoutedEventArgs e)
                {
                    // The busy flag is logged from the field before it is refreshed below, so it
                    // reflects the previous read; "true" is logged when no communicator has been
                    // read yet.
                    ClientSideLogger.Log(TargetOperation.MOUSE_CLICK_EVENT_DETECTED, UserEventType.UserActivity, TargetType.Hub, SubType.SysLog,
                                               new NameValuePair
                                               {
                                                   Name = "SysLog",
                                                   Value = "GetHubSysLogs"
                                               }, new NameValuePair
                                               {
                                                   Name = "IsRemoteBusy",
                                                   Value = remoteCommunicator != null ? remoteCommunicator.Operating.ToString() : "true"
                                               });
                    remoteCommunicator = GlobalState.GetValue<RemoteCommunicator>("/martiniweb/rcommreference");
                    // Requests logs only when a communicator exists, has an active unit and is not
                    // already operating; otherwise a fixed message is shown instead.
                    if (remoteCommunicator != null && remoteCommunicator.ActiveUnit != null && !remoteCommunicator.Operating)
                    {
                        UIStateHelper.ShowBusy();

                        // The handler removes itself in OnGetSysLogReadCompleted, which also hides
                        // the busy indicator.
                        HBusCommunicator.OnGetSysLogsCompleted += OnGetSysLogReadCompleted;
                        HBusCommunicator.GetHubSysLogs();
                    }
                    else
                    {
                        ShowDefaultRemoteLogMessage();
                    }
                }

                private void ShowRemoteLogLink_Click(object sender, RoutedEventArgs e)
                {
                    // Same flow as the hub link; only the logged value and the HBus call differ.
                    ClientSideLogger.Log(TargetOperation.MOUSE_CLICK_EVENT_DETECTED, UserEventType.UserActivity, TargetType.Hub, SubType.SysLog,
                                            new NameValuePair
                                            {
                                                Name = "SysLog",
                                                Value = "GetRemoteSysLogs"
                                            }, new NameValuePair
                                            {
                                                Name = "IsRemoteBusy",
                                                Value = remoteCommunicator != null ? remoteCommunicator.Operating.ToString() : "true"
                                            });
                    remoteCommunicator = GlobalState.GetValue<RemoteCommunicator>("/martiniweb/rcommreference");
                    if (remoteCommunicator != null && remoteCommunicator.ActiveUnit != null && !remoteCommunicator.Operating)
                    {
                        UIStateHelper.ShowBusy();

                        HBusCommunicator.OnGetSysLogsCompleted += OnGetSysLogReadCompleted;
                        HBusCommunicator.GetRemoteSysLogs();
                    }
                    else
                    {
                        ShowDefaultRemoteLogMessage();
                    }
                }

                /// <summary>
                /// Reuses the log popup to show a fixed message when logs cannot be requested.
                /// </summary>
                private void ShowDefaultRemoteLogMessage()
                {
                    string log = "Remote is either disconnected or busy !";
                    LogViewPopupControl.OpenDialog();
                    ClientSideLog.RefreshLogs(log);
                }

                /// <summary>
                /// Shared completion handler for both hub and remote log requests.
                /// </summary>
                private void OnGetSysLogReadCompleted(object sender, JsonPostResponseEventArgs<string> e)
                {
                    // Unsubscribing first means a later click adds exactly one handler again.
                    HBusCommunicator.OnGetSysLogsCompleted -= OnGetSysLogReadCompleted;
                    UIStateHelper.HideBusy();

                    ClientSideLogger.Log(TargetOperation.MOUSE_CLICK_EVENT_DETECTED, UserEventType.UserActivity, TargetType.Hub, SubType.SysLog,
                                           new NameValuePair
                                           {
                                               Name = "SysLog",
                                               Value = "OnGetSysLogReadCompleted"
                                           });
                    // Null or empty data leaves the popup closed; the busy indicator has already
                    // been hidden.
                    if (!String.IsNullOrEmpty(e.Data))
                    {
                        LogViewPopupControl.OpenDialog();
                        ClientSideLog.RefreshLogs(e.Data);

                        // The received log text is also forwarded to the backend.
                        PostErrorLog(e.Data);
                    }

                }

                /// <summary>
                /// Builds a LogRequest from JSON log text and posts it, without a callback, to the
                /// support endpoint on the page's own scheme and host.
                /// </summary>
                private void PostErrorLog(String log)
                {
                    Uri documentUri = HtmlPage.Document.DocumentUri;
                    LogRequest request = new LogRequest();
                    // JObject.Parse throws if the text is not a JSON object, and then nothing is
                    // posted.
                    request.Message = JObject.Parse(log);
                    // The account id is included only with data consent; otherwise the Id is left
                    // as the request created it.
                    if(GlobalState.DataConsent)
                        request.Id.AccountId = GlobalState.Account != null ? GlobalState.Account.Id.Value.ToString() : string.Empty;
                    // The email is sent only as a hash, and as an empty string when there is no
                    // account.
                    request.Email = GlobalState.Account != null ? EncryptionUtils.ComputeHash(GlobalState.AccountEmail) : string.Empty;
                    request.SubmittedDate = DateTime.UtcNow;
                    request.ClientType = "Remotes.example Web Client";
                    request.Host = documentUri.Host;
                    request.CrashCode = GlobalState.GetValue<String>("/martiniWeb/crashCode");

                    // Fallback for when injection did not supply a communicator; it is created
                    // once and kept for later posts.
                    if (RestPlatformCommunicator == null)
                    {
                        RestPlatformCommunicator = new RestPlatformCommunicator();
                        RestPlatformCommunicator.RestService = new RestService();
                    }
            
                    // Fire-and-forget: with a null callback, the response and any error are not
                    // observed here.
                    this.RestPlatformCommunicator.Post(documentUri.Scheme + "://" + documentUri.Host + "/martiniweb/support/PostLogsToLoggly", string.Empty, JsonConvert.SerializeObject(request), (Action<JsonResponseData, Exception>)null, (object)null);
                }

                private void clearCacheMenuItem_Click(object sender, RoutedEventArgs e)
                {
                    try
                    {
                            // Wipes remembered sign-in data and the language choice from saved
                            // settings before clearing the browser-side cache.
                            Settings settings = Settings.Load();

                            settings.Email = String.Empty;
                            settings.Password = String.Empty;
                            // RememberMe is set to true while the stored credentials are emptied.
                            settings.RememberMe = true;
                            settings.UserSelectedLanguage = String.Empty;
                            settings.Save();

                            // Calls the hosting page's clearCache script function. The warning
                            // dialog below is shown only if this call and the settings save do not
                            // throw.
                            HtmlPage.Window.Invoke("clearCache");

                            var clearCacheWarning = new ClearCacheWarning { AppAboutDialogViewModel = new AppAboutDialogViewModel() };
                            clearCacheWarning.DataContext = clearCacheWarning.AppAboutDialogViewModel;
                            clearCacheWarning.Show();
                    }
                    catch (Exception ex)
                    {
                        // On failure the exception is logged and the warning dialog is not shown.
                        ClientSideLogger.LogException(TargetOperation.INVALID, UserEventType.UserActivity, TargetType.Unknown, SubType.Exception, "Page", ex);
                    }

                }

                private void aboutMenuItem_Click(object sender, RoutedEventArgs e)
                {
                    var about = new AppAboutDialog { AppAboutDialogViewModel = new AppAboutDialogViewModel() };
                    about.DataContext = about.AppAboutDialogViewModel;
                    about.Show();
                }

                private void contextMenu_Opened(object sender, RoutedEventArgs e)
                {
                    // The headers are reassigned on each opening so they pick up the current
                    // resource text, for example after a language change.
                    contextMenuItemCache.Header = AppErrorDialogMessages.ClearCacheText;
                    contextMenuItemAbout.Header = AppErrorDialogMessages.AboutText;
                }

    }
}
