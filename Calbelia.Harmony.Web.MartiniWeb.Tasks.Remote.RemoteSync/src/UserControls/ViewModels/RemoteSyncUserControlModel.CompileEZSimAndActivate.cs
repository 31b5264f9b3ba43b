/*
 * Handles the completion of several asynchronous service calls for the remote sync view, compiles
 * a simulation file on the server, downloads it to a file the user picks, and sets up the view's
 * layout when it activates. CompileEZSim clears the URL stored in global state under
 * "temp/simulationDownloadUrl" and starts the compile. RemoteSync_StartCompileWithLocaleCompleted
 * stores the new URL and re-enables the buttons. DownloadEZSim reads that URL back and posts its
 * compilation id. OnDownloadEZSimReady then streams the response into the file from the shared
 * FileDialog field, so a compile must finish before a download can work. Service failures are
 * logged and then raised as ApplicationException with a custom error code.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Controls;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.UserAccountDirector;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    public partial class RemoteSyncUserControlModel : ViewModel
    {
        #region Operations

        /// <summary>
        /// Both branches raise the same "SyncComplete" result, so the sync is reported as finished
        /// whether or not the capabilities call worked. On success the event is raised through
        /// SmartDispatcher. On failure an error entry is logged first and the event is raised
        /// directly on the calling thread.
        /// </summary>
        protected void GetProductCapabilitiesCompleted(ProductCapabilitiesResponse productCapabilitiesResponse, ResponseData response)
        {
            ClientSideLogger.Log(TargetOperation.RemoteSyncCompleted, UserEventType.MountPageView, TargetType.Task, SubType.Trace,
                new NameValuePair
                {
                    Name = "Comment",
                    Value = "RemoteSyncUserControlModel: GetProductCapabilitiesCompleted"
                });

            // A null response goes to the else branch, as does one that has an error or was
            // cancelled.
            if(response != null && response.Error==null && response.Cancelled==false)
            {
                SmartDispatcher.BeginInvoke(() =>
                                             RaiseOperationComplete(new EventArgs<string>("SyncComplete")));
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.RemoteSyncCompleted, UserEventType.MountPageView, TargetType.Task, SubType.Trace,
                                     new NameValuePair
                                     {
                                         Name = "Error",
                                         Value = "RemoteSyncUserControlModel: GetProductCapabilities Error"
                                     });

                RaiseOperationComplete(new EventArgs<string>("SyncComplete"));
            }
        }

        /// <summary>
        /// The whole handler runs through SmartDispatcher, so the log entry and
        /// ProvisionHubInHubMode run together in the dispatched action. Provisioning goes ahead
        /// even when the setup session reports an error.
        /// </summary>
        private void StartSetupSession_Completed(ResponseData response)
        {
            SmartDispatcher.BeginInvoke(() =>
                                         {

                                             var nameValuePairs = new List<NameValuePair>();
                                             nameValuePairs.Add(new NameValuePair
                                                {
                                                    Name = "Comment",
                                                    Value = "RemoteSyncUserControlModel:StartSetupSession_Completed"
                                                });
                                             // The code reads response.Error without a null check,
                                             // so the callback must pass a response. An error only
                                             // adds an entry to the log; it does not stop the
                                             // provisioning step below.
                                             if (response.Error != null)
                                             {
                                                 nameValuePairs.Add(new NameValuePair
                                                     {
                                                         Name = "Error",
                                                         Value = Convert.ToString(response.Error)
                                                     });
                                             }

                                             ClientSideLogger.Log(TargetOperation.RemoteCommunicationUpdated,UserEventType.MountPageView,TargetType.Task,SubType.Complete,nameValuePairs.ToArray());
                                            

                                             ProvisionHubInHubMode();
                                         });
        }


        /// <summary>
        /// The busy indicator is hidden by a deferred call scheduled with an argument of 2. No
        /// completion callback from the log submission hides it.
        /// </summary>
        public void SubmitErrorLogs()
        {
            UIStateHelper.ShowBusy();
            WebUserAccountDirector.SubmitUserDataLogs(LogType.ErrorLogs);

            DeferredExecutionManager.Execute(() =>
                                              {
                                                  UIStateHelper.HideBusy();
                                              }, 2);
        }

        /// <summary>
        /// A handler for the httpProxy's ProgressChanged event
        /// </summary>
        /// <param name="sender">The object invoking the event</param>
        /// <param name="e">The event arguments, which include a value between 0 and 100 as well as the transaction state of the update</param>
        private void HttpProxyProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The trace entry is written for every progress event, before the null check.
            ClientSideLogger.Log(TargetOperation.RemoteCommunicationUpdated, UserEventType.MountPageView, TargetType.Sensor, SubType.Trace,
                                 new NameValuePair
                                 {
                                     Name = "comment",
                                     Value = "RemoteSyncUserControlModel:HttpProxyProgressChanged"
                                 });

            // Null arguments leave ProgressValue and the per-content status unchanged.
            if (e == null)
                return;

            // ProgressPercentage is copied as-is; the handler's doc comment gives its range as 0
            // to 100.
            ProgressValue = e.ProgressPercentage;

            // Only a DownloadContentDetail user state updates the status of a single content type.
            // Any other state changes only the overall progress value.
            if (e.UserState != null && e.UserState is DownloadContentDetail)
            {
                var contentStatus = (DownloadContentDetail)e.UserState;
                UpdateCurrentDownloadContentDetailStatus(contentStatus.ContentType, contentStatus.DownloadContentStatus);
            }
        }

        public void CompileEZSim()
        {
            ClientSideLogger.Log(TargetOperation.RemoteCommunicationUpdated, UserEventType.MountPageView, TargetType.Sensor, SubType.Trace,
                                 new NameValuePair
                                 {
                                     Name = "comment",
                                     Value = "RemoteSyncUserControlModel:CompileEZSim"
                                 });
            // Clearing the stored URL first means a download started while this compile is pending
            // cannot pick up the URL of an earlier compile.
            SetStateValue(StateType.GlobalState, "temp/simulationDownloadUrl", string.Empty);
            // The download button stays disabled until the completion handler gets a compiled
            // result.
            EnableDownloadEZSim = false;
            var remote = GlobalState.ActiveRemote;
            if (remote!=null)
            {
                // The compile button is disabled only once a remote is known.
                // RemoteSync_StartCompileWithLocaleCompleted turns it back on after a successful
                // compile.
                EnableCompileEZSim = false;

                // Products with the per-locale capability compile for the remote's language. All
                // others pass LocaleIdNotImplemented, and both paths share the same completion
                // handler.
                if(GlobalState.Product.HasCapability(SupportedCapability.EzSimPerLocale))
                    WebCompileManager.StartCompileWithLocaleAsync(remote.Id, GlobalState.RemoteLanguage,
                                                              RemoteSync_StartCompileWithLocaleCompleted, null);
                else
                    WebCompileManager.StartCompileWithLocaleAsync(remote.Id, LocaleIdNotImplemented,
                                                              RemoteSync_StartCompileWithLocaleCompleted, null);
            }
            else//Remote is null this case shouldn't happen and will never happen unless inernal error or page level error occured.
            {
                //Add standard logging with message as we leving the page and this page errror may help in debugging later in this case.
                ClientSideLogger.LogException(TargetOperation.KnownErrorCode, UserEventType.MountPageView, TargetType.Miscellaneous, SubType.Complete, "RemoteSyncUserControlModel - CompileEZSim",new Exception("GlobalState.ActiveRemote is null. Hence throwing Application Exception with CustomErrorCodes.AE1002."));
                // The missing remote is logged above, then reported to the caller as error code
                // AE1002.
                throw new ApplicationException { ErrorCode = CustomErrorCodes.AE1002 };
        }
        }

        protected void RemoteSync_StartCompileWithLocaleCompleted(CompileRequest result, ResponseData data)
        {

            // The busy indicator is hidden on the UI thread first, whatever the outcome of the
            // compile.
            UIThreadDispatcher.BeginInvoke(() => UIStateHelper.HideBusy());
            var nameValuePairs = new List<NameValuePair>();
            nameValuePairs.Add(new NameValuePair
                {
                    Name="comment",
                    Value="RemoteSyncUserControlModel:RemoteSync_StartCompileWithLocaleCompleted"
                });


            // Success needs a result, response data that is neither cancelled nor in error, and a
            // polling status of Compiled. A cancelled or not-yet-compiled result with no error
            // only writes the log entry at the end. In that case the stored URL stays empty and
            // both buttons stay disabled.
            if (result != null && data != null && !data.Cancelled && data.Error == null && result.CompilationPollingStatus == CompilationPollingStatus.Compiled)
            {
                // The bound properties are set through the UI dispatcher, because this callback
                // can arrive on another thread.
                if (!UIThreadDispatcher.CheckAccess())
                {
                    UIThreadDispatcher.BeginInvoke(() =>
                        {
                            SimulationDownloadUrl = result.SimulationDownloadUrl;
                            EnableCompileEZSim = true;
                            EnableDownloadEZSim = true;
                        });
                }
                // This is the value that DownloadEZSim later reads and parses.
                SetStateValue(StateType.GlobalState, "temp/simulationDownloadUrl", result.SimulationDownloadUrl);
            }
            else if (data != null && data.Error != null)
            {
                // The inner exception, stack trace and message are added to the same list that
                // already holds the comment entry, so they are logged as a single entry.
                nameValuePairs.Add(new NameValuePair
                {
                    Name = "InnerException",
                    Value = Convert.ToString(data.Error.InnerException)
                });

                nameValuePairs.Add(new NameValuePair
                    {
                        Name = "StackTrace",
                        Value = Convert.ToString(data.Error.StackTrace)
                    });

                nameValuePairs.Add(new NameValuePair
                    {
                        Name = "Message",
                        Value = Convert.ToString(data.Error.Message)
                    });

                ClientSideLogger.Log(TargetOperation.RemoteCommunicationUpdated, UserEventType.MountPageView,
                                     TargetType.Sensor,
                                     SubType.Trace, nameValuePairs.ToArray());
                // Throwing here skips the final log call below, so the error path logs only once,
                // with the error details.
                throw new ApplicationException { ErrorCode = CustomErrorCodes.AE1003 };
            }

            // Reached for a successful compile and for any result that is neither compiled nor in
            // error.
            ClientSideLogger.Log(TargetOperation.RemoteCommunicationUpdated, UserEventType.MountPageView,
                                 TargetType.Sensor,
                                 SubType.Trace, nameValuePairs.ToArray());
        }
        
        /// <summary>
        /// The save dialog must be shown from a user action. The HTTP request is built only after
        /// the user confirms a file name.
        /// </summary>
        public void DownloadEZSim()
        {
            ClientSideLogger.Log(TargetOperation.RemoteCommunicationUpdated, UserEventType.MountPageView, TargetType.Sensor, SubType.Start,
                                 new NameValuePair
                                 {
                                     Name = "Comment",
                                     Value = "RemoteSyncUserControlModel:DownloadEZSim"
                                 });
            // The dialog is kept in a field so that OnDownloadEZSimReady can open the chosen file
            // once the response arrives.
            FileDialog = new SaveFileDialog();
            FileDialog.DefaultExt = ".ezsim";
            FileDialog.Filter = "EZSim Files|*.ezsim|All Files|*.*";

            // The download request is sent only when the user chooses a file; the file is opened
            // only later in OnDownloadEZSimReady.
            if (FileDialog.ShowDialog() != true)
                return;

            // This reads the URL stored by RemoteSync_StartCompileWithLocaleCompleted, which
            // CompileEZSim clears to an empty string.
            string url = GetStateValue<string>(StateType.GlobalState, "temp/simulationDownloadUrl");
            var match = new System.Text.RegularExpressions.Regex(
                @"(^[^?]+)\?CompilationId=(.+$)").Match(url);
            string requestUrl = match.Groups[1].Value;
            string postData = match.Groups[2].Value;

            // A new GUID in the query string makes every download request URL unique. The
            // compilation id travels in the POST body instead of the URL.
            var targetUri = new Uri(requestUrl + "?guid=" + Guid.NewGuid().ToString());
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(targetUri);
            request.ContentType = "text/xml";
            request.Method = "POST";
            // Runs when the request stream is ready. It writes the body and only then starts the
            // response, because HttpWebRequest needs the body sent before a response can be
            // requested.
            AsyncCallback onStreamReady = delegate(IAsyncResult result)
            {
                Stream stream = request.EndGetRequestStream(result);

                //The XMLSerializer is looking for a particular preamble
                string content = "<string  xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/\">" + postData + "</string>";
                // The wrapped id is sent as UTF-8 bytes.
                byte[] postDataBinary = System.Text.Encoding.UTF8.GetBytes(content);

                stream.Write(postDataBinary, 0, postDataBinary.Length);
                // The request stream must be closed before BeginGetResponse, or the request is not
                // complete.
                stream.Close();

                // The request is passed as the async state because OnDownloadEZSimReady gets it
                // back from result.AsyncState to call EndGetResponse.
                request.BeginGetResponse(new AsyncCallback(OnDownloadEZSimReady), request);
            };
            request.BeginGetRequestStream(new AsyncCallback(onStreamReady.Invoke), request);
        }

        /// <summary>
        /// Called by HttpWebRequest when the response is ready. The reading and file writing are
        /// marshalled onto the UI thread, where the file from FileDialog is opened.
        /// </summary>
        protected void OnDownloadEZSimReady(IAsyncResult result)
        {
            ClientSideLogger.Log(TargetOperation.RemoteCommunicationUpdated, UserEventType.MountPageView, TargetType.Sensor, SubType.Complete,
                                 new NameValuePair
                                 {
                                     Name = "Comment",
                                     Value = "RemoteSyncUserControlModel:OnDownloadEZSimReady"
                                 });            
            if(!UIThreadDispatcher.CheckAccess())
            {
                UIThreadDispatcher.BeginInvoke(()=>
                {
                    try
                    {
                        // The response is copied in 4096-byte chunks, so the whole file is never
                        // held in memory at once.
                        byte[] buffer = new byte[4096];
                        // EndGetResponse rethrows any HTTP or network failure here, inside the
                        // try, so it is mapped to AE1002 like a file error.
                        using (HttpWebResponse response = (HttpWebResponse)((HttpWebRequest)result.AsyncState).EndGetResponse(result))
                        {
                            using (Stream responseStream = response.GetResponseStream())
                            {
                                using (var output = FileDialog.OpenFile())
                                {
                                    int _read;
                                    do
                                    {
                                        // Read returns 0 at the end of the stream. The last pass
                                        // writes zero bytes and then exits the loop.
                                        _read = responseStream.Read(buffer, 0, buffer.Length);
                                        output.Write(buffer, 0, _read);
                                    } while (_read>0);
                                }
                            }
                        }
                        // Raised only after the response, the stream and the output file are all
                        // disposed, so the file is complete by the time listeners hear of it.
                        RaiseDownloadComplete();
                        ClientSideLogger.Log(TargetOperation.RemoteCommunicationUpdated, UserEventType.MountPageView, TargetType.Sensor, SubType.Complete,
                                 new NameValuePair
                                 {
                                     Name = "Comment",
                                     Value = "RemoteSyncUserControlModel:DownloadEZSim:RaiseDownloadComplete Called"
                                 });
                    }
                    catch (Exception ex)
                    {
                        // The message, the inner exception's message (or an empty string) and the
                        // stack trace are logged before the exception is replaced.
                        ClientSideLogger.Log(TargetOperation.RemoteCommunicationUpdated, UserEventType.MountPageView, TargetType.Sensor, SubType.Trace,
                                 new NameValuePair
                                 {
                                     Name = "Comment",
                                     Value = "RemoteSyncUserControlModel:OnDownloadEZSimReady threw an exception, which is mapped to CustomErrorCodes.AE1002"
                                 },new NameValuePair
                                 {
                                     Name = "Exception",
                                     Value = ex.Message
                                 },
                                 new NameValuePair
                                {
                                     Name = "InnerException",
                                     Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty
                                 },
                                 new NameValuePair
                                 {
                                     Name = "StackTrace",
                                     Value = ex.StackTrace
                                 }
                                 );
                        // The original exception is not kept. Only error code AE1002 reaches the
                        // dispatcher's unhandled exception path.
                        throw new ApplicationException {ErrorCode = CustomErrorCodes.AE1002};
                }
                });
            }
        }
        #endregion

        /// <summary>
        /// Resets the per-visit state, chooses layout margins and the carousel setting for the
        /// active remote model, and only then calls the base activation.
        /// </summary>
        protected override void Activated()
        {
            ClientSideLogger.Log(TargetOperation.WebVersionMountPageView,
                                 UserEventType.MountPageView, TargetType.Task,
                                 SubType.Trace,
                                 new NameValuePair
                                 {
                                     Name = "Comment",
                                     Value =
                                         "RemoteSyncUserControlViewModel : WebURI.SyncProgressConfig - Is Null ? - " +
                                         string.IsNullOrEmpty(
                                             GlobalState.GetValue<string>("martiniWeb/SyncProgressConfig"))
                                 });
            // Load events are handled again once the view is active.
            SuspendLoadEvents = false;
            //Set the Variable Which will tell whether we should allow to connect via Wifi
            GlobalState.SetValue("/temp/forceToWifi", WifiSetupRecoveryState.Default);
            // Both retry counters restart at zero, so limits from an earlier visit do not carry
            // into this one.
            retryTimeoutCounter = 0;
            retryFWStatusPollingCounter = 0;
            SetCarouselImages();
            // The margins are strings in left, top, right, bottom order. For example, a guided
            // Harmony 350 gets "180, 20, 0, 10", which moves the progress bar 180 units from the
            // left. The other remote models keep the left edge at 0.
            if (GlobalState.IsActiveRemoteHarmonyTouch())
            {
                ProgressBarMargin = "0,-10,0,10";
            }
            else if (GlobalState.IsActiveRemoteHarmony350())
            {
                if (GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                {
                    ProgressBarMargin = "180, 20, 0, 10";
                    RemoteNotConnectedInfoMargin = "0, -25, 0, 10";
                }
                else
                {
                    ProgressBarMargin = "0, 20, 0, 10";
                    RemoteNotConnectedInfoMargin = "0, 10, 0, 10";
                }
            }
            else
            {
                ProgressBarMargin = "0,0,0,10";
            }
            // The event is raised only when it has subscribers, and it passes null event
            // arguments.
            if(ResetSyncProgressBar!=null)
                ResetSyncProgressBar(this,null);

            // The sprite carousel is turned off for both hub types and on for all other remotes.
            if (GlobalState.IsActiveRemoteHarmonyUltimateHub() || GlobalState.IsActiveRemoteHomeHub())
            {
                EnableCoroselForSpriteImage1 = false;
            }
            else
            {
                EnableCoroselForSpriteImage1 = true;
            }
            // The base activation runs last, after all of the state above is set.
            base.Activated();
        }
    }
}
