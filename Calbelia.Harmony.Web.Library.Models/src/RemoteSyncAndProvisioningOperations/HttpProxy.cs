/*
 * Runs one provisioning or sync session on a BackgroundWorker. Start fetches service endpoints
 * from discovery once, caches them statically, and then launches the worker. DoWork hands the
 * queues, session id, remote id and language to DSController and ServiceController and starts the
 * flow for the chosen operation type. It then blocks on a ManualResetEvent until a controller's
 * completion event or Cancel sets it. RunWorkerCompleted raises Cancelled or Completed with the
 * stored arguments, and controller progress is forwarded as ProgressChanged with
 * DownloadContentDetail as its user state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using ServiceDescription = Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.ServiceDescription;
using DiscoveryServiceDescription = Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService.ServiceDescription;


namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    public class HttpProxy : IHttpProxy
    {
        /// <summary>
        /// Resolved through ServiceLocator in Initialize. This proxy subscribes to their events
        /// and, before each run, gives them its queues and session data.
        /// </summary>
        private DSController dsController;
        private ProvisionController provisionController;
        private ServiceController serviceController;

        /// <summary>
        /// A new event is created for each DoWork run and cleared in its finally block. ReleaseWait
        /// sets it under _locker, so a release that arrives after a run has ended finds null and
        /// does nothing.
        /// </summary>
        private ManualResetEvent manualResetEvent;
        private BackgroundWorker desktopServiceBacgroundWorker;

        /// <summary>
        /// These are the arguments that Completed reports. They are filled by DSSyncCompleted, by a
        /// failed start of the conflict flow, or by a failed discovery call.
        /// </summary>
        private DSOperationCompletedEventArgs m_DSOperationCompletedEventArgs;

        /// <summary>
        /// Sent as the client type in the discovery request made by Start.
        /// </summary>
        private const string RestApiConnectedRemoteClientType = "HarmonyTouch";
        public event EventHandler<DSOperationCompletedEventArgs> Completed;
        /// <summary>
        /// Outside subscribers receive this event twice in a cancelled run: once when Cancel
        /// requests cancellation, and again from RunWorkerCompleted when the worker ends cancelled.
        /// </summary>
        public event EventHandler Cancelled;
        public event ProgressChangedEventHandler ProgressChanged;
        private Queue<DSRequest> m_RequestQueue;
        private Queue<StringBuilder> m_ResponseQueue;
        private BackgroundWorkerOperationType backgroundOperationType;
        private Guid sessionId;
        public readonly object _locker = new object();
        /// <summary>
        /// The cache is static, so every HttpProxy instance shares it, and discovery is queried
        /// only while it is null or empty.
        /// </summary>
        private static IDictionary<string, ServiceDescription> m_Services;

        public Queue<DSRequest> RequestQueue
        {
            get
            {
                return m_RequestQueue;
            }
            set
            {
                m_RequestQueue = value;
            }
        }

        public Queue<StringBuilder> ResponseQueue
        {
            get
            {
                return m_ResponseQueue;
            }
            set
            {
                m_ResponseQueue = value;
            }
        }

        public BackgroundWorkerOperationType BackgroundOperationType
        {
            get
            {
                return backgroundOperationType;
            }
            set
            {
                backgroundOperationType = value;
            }
        }

        public Guid SessionId
        {
            get
            {
                return sessionId;
            }
            set
            {
                sessionId = value;
            }
        }

        public RemoteId RemoteId { get; set; }

        /// <summary>
        /// Reads and writes the global remote language directly; DoWork copies that value into
        /// dsController at the start of each run.
        /// </summary>
        public string CurrentCultureInfo
        {
            get
            {
                return GlobalState.RemoteLanguage;
            }
            set
            {
                GlobalState.RemoteLanguage = value;
            }
        }

        public HttpProxy()
        {
            Initialize();
        }

        /// <summary>
        /// Both ServiceController and DSController are wired to this handler, so a sync-completed
        /// event from either one ends the wait in DoWork.
        /// </summary>
        private void DSSyncCompleted(object sender, DSOperationCompletedEventArgs eventArgs)
        {
            ClientSideLogger.Log(TargetOperation.HttpProxy, UserEventType.Operation, TargetType.User, SubType.Complete,
                new NameValuePair { Name = "Comment", Value = "HttpProxy: DSSyncCompleted" });
            
            m_DSOperationCompletedEventArgs = new DSOperationCompletedEventArgs();
            m_DSOperationCompletedEventArgs = eventArgs;
            // The incoming object itself is stored and modified, so the sender's arguments also
            // end up carrying this proxy's RemoteId.
            m_DSOperationCompletedEventArgs.RemoteId = RemoteId;
            // Releases the WaitOne in DoWork; if neither a completion event nor Cancel arrives, the
            // worker never finishes and neither Completed nor Cancelled is raised.
            ReleaseWait();
        }

        private void ReleaseWait()
        {
            lock (_locker)
            {
                if (manualResetEvent != null)
                {
                    manualResetEvent.Set();
                }
            }
        }

        /// <summary>
        /// After a successful response write, this starts the next request read. It forms one half
        /// of the cycle with dsController_OnDSRequestGetCompleted; a failed write does not trigger
        /// another read from here.
        /// </summary>
        private void dsController_OnDSResponseWriteCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            if (e.Success)
            {
                dsController.DoRequestRead();
            }
        }

        /// <summary>
        /// The cached endpoints are reassigned before every Run, so ServiceController always sees
        /// the latest discovery result. The response is then written, and its completion leads back
        /// to the next read.
        /// </summary>
        private void dsController_OnDSRequestGetCompleted(object sender, DSOperationCompletedEventArgs e)
        {
            if (e.Success)
            {
                serviceController.Services = m_Services;
                serviceController.Run();
                dsController.WriteResponse();
            }
        }

        /// <summary>
        /// When the cache is empty, the worker is started only from GetJson2UrisCompleted after
        /// discovery answers; otherwise it starts at once. RunWorkerAsync throws
        /// InvalidOperationException if the worker is still busy from an earlier Start.
        /// </summary>
        public void Start()    
        {
            if (m_Services == null || m_Services.Count == 0)
            {
                DiscoveryClient discoveryClient = new DiscoveryClient();
               
                discoveryClient.Endpoint.Address = new EndpointAddress(string.Format("{0}/{1}",
                   GlobalState.GetValue<string>("/martiniWeb/discoveryServiceAddress"), "Discovery.svc"));

                // A new client is created on each call, so the handler is never subscribed twice
                // to the same client.
                discoveryClient.GetJson2UrisCompleted += new EventHandler<GetJson2UrisCompletedEventArgs>(GetJson2UrisCompleted);
                discoveryClient.GetJson2UrisAsync(RestApiConnectedRemoteClientType, string.Empty);
            }
            else
                desktopServiceBacgroundWorker.RunWorkerAsync();    
        }

        /// <summary>
        /// Only raises Cancelled; the handler added in Initialize turns this into CancelAsync.
        /// That handler also releases the WaitOne in DoWork, which then marks the run cancelled.
        /// </summary>
        public void Cancel()
        {
            if (Cancelled != null)
                Cancelled(this, null);
        }

        private void Initialize()
        {
            ClientSideLogger.Log(TargetOperation.HttpProxy, UserEventType.Operation, TargetType.User, SubType.Start,
                new NameValuePair { Name = "Comment", Value = "HttpProxy: Initialize" });

            desktopServiceBacgroundWorker = new BackgroundWorker();
            desktopServiceBacgroundWorker.DoWork += new DoWorkEventHandler(desktopServiceBackgroundWorker_DoWork);
            desktopServiceBacgroundWorker.ProgressChanged += new ProgressChangedEventHandler(desktopServiceBackgroundWorker_ProgressChanged);
            desktopServiceBacgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(desktopServiceBackgroundWorker_RunWorkerCompleted);
            desktopServiceBacgroundWorker.WorkerReportsProgress = true;
            // Without this setting, CancelAsync in the Cancelled handler would throw
            // InvalidOperationException.
            desktopServiceBacgroundWorker.WorkerSupportsCancellation = true;
            // This handler is added during construction, so it runs before any handler that
            // callers subscribe afterwards.
            Cancelled += new EventHandler(DesktopServiceBackgroundWorker_DesktopServiceBackgroundWorkerCancelled);

            // These queues are created once per proxy and handed to both controllers in every run,
            // so the proxy and both controllers share the same instances.
            ResponseQueue = new Queue<StringBuilder>();
            RequestQueue = new Queue<DSRequest>();
            RemoteId = new RemoteId();

            dsController = (DSController)ServiceLocator.GetInstance().Get(typeof(DSController));
            serviceController = (ServiceController)ServiceLocator.GetInstance().Get(typeof(ServiceController));
            serviceController.OnDSSyncCompleted += new EventHandler<DSOperationCompletedEventArgs>(DSSyncCompleted);
            dsController.OnDSRequestGetCompleted += new EventHandler<DSOperationCompletedEventArgs>(dsController_OnDSRequestGetCompleted);
            dsController.OnDSResponseWriteCompleted += new EventHandler<DSOperationCompletedEventArgs>(dsController_OnDSResponseWriteCompleted);
            dsController.OnDSSyncCompleted += new EventHandler<DSOperationCompletedEventArgs>(DSSyncCompleted);
            dsController.OnDSSyncProgressChanged += new EventHandler<DSOperationCompletedEventArgs>(dsSyncController_OnDSSyncProgressChanged);

            provisionController = (ProvisionController)ServiceLocator.GetInstance().Get(typeof(ProvisionController));
        }

        /// <summary>
        /// Converts the discovery result into the ServiceDescription type keyed by Identifier. When
        /// identifiers repeat, the first entry wins and later ones are skipped. An empty collection
        /// gives an empty dictionary, and a null Identifier makes the dictionary lookup throw
        /// ArgumentNullException.
        /// </summary>
        private IDictionary<string, ServiceDescription> GetServicesfromJsonParameter(ObservableCollection<DiscoveryServiceDescription> observableCollection)
        {
            var servicesFinal = new Dictionary<string, ServiceDescription>();
            foreach (var serviceDescription in observableCollection)
            {

                if (!servicesFinal.ContainsKey(serviceDescription.Identifier))
                {
                    servicesFinal.Add(serviceDescription.Identifier, new ServiceDescription()
                    {
                        Address = serviceDescription.Address,
                        Identifier = serviceDescription.Identifier,
                        Name = serviceDescription.Name
                    });
                }
            }
            return servicesFinal;
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending. ReleaseWait is also needed to wake DoWork so
        /// that it can see the flag and mark the run cancelled.
        /// </summary>
        private void DesktopServiceBackgroundWorker_DesktopServiceBackgroundWorkerCancelled(object sender, EventArgs e)
        {
            desktopServiceBacgroundWorker.CancelAsync();
            ReleaseWait();
        }

        /// <summary>
        /// e.Cancelled is true only when DoWork set e.Cancel. Otherwise Completed receives whatever
        /// arguments the completion paths last stored.
        /// </summary>
        private void desktopServiceBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
          
            if (e.Cancelled)
            {
                if (Cancelled != null)
                   { 
                    Cancelled(this, e);
                }
             }
            else
            {
                if (Completed != null)
                    {
                     Completed(this, m_DSOperationCompletedEventArgs);
               }
            }
        }

        /// <summary>
        /// This is called directly from the DSController progress handler rather than through
        /// ReportProgress, so ProgressChanged is raised on whatever thread DSController raises its
        /// event on.
        /// </summary>
        private void desktopServiceBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, e);
        }

        private void desktopServiceBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.HttpProxy, UserEventType.Operation, TargetType.User, SubType.Complete,
                new NameValuePair { Name = "Comment", Value = "HttpProxy: desktopServiceBackgroundWorker_DoWork" });

            // The local copy lets the finally block dispose of this run's own event, even if the
            // field has already been cleared.
            ManualResetEvent manResetEvent  = manualResetEvent = new ManualResetEvent(false);
            try
            {
                // The chained assignments make DSController and ServiceController work on the very
                // same request and response queues.
                serviceController.m_RequestQueue = dsController.m_RequestQueue = RequestQueue;
                serviceController.m_ResponseQueue = dsController.m_ResponseQueue = ResponseQueue;
                serviceController.RemoteId = RemoteId;
                dsController.m_SessionID = serviceController.m_SessionID = SessionId;
                dsController.CurrentCultureInfo = GlobalState.RemoteLanguage;
                dsController.backgroundOperationType = this.backgroundOperationType;

                // A Provisioning run on a product with neither WiFi nor USB capability starts no
                // flow, so the wait below ends only through Cancel.
                if (this.backgroundOperationType.Equals(BackgroundWorkerOperationType.Provisioning))
                {
                    //require more details to do the complete flow
                    if (GlobalState.Product.HasCapability(Data.Web.SupportedCapability.WiFi))
                    {
                        dsController.DoRequestRead();
                        dsController.Start();
                    }
                    else if (GlobalState.Product.HasCapability(Data.Web.SupportedCapability.USB))
                    {//bypass some details which is not required for HttpProxy to work
                        provisionController.CheckWifiStatusAndAddRemoteToAccount();
                    }
                }
                else if (this.backgroundOperationType.Equals(BackgroundWorkerOperationType.Sync))
                {
                    // Sync and SyncConflict start the controller in the same way; only the
                    // conflict path catches a throw from starting.
                    dsController.StartDSSync();
                    dsController.Start();
                }
                else if (this.backgroundOperationType.Equals(BackgroundWorkerOperationType.SyncConflict))
                {
                    try
                    {
                        dsController.StartDSSyncConflict();
                        dsController.Start();
                    }
                    catch
                    {
                        // A throw while starting the conflict flow stores failure arguments and
                        // sets the event, so the wait below returns and Completed reports them.
                        var dsSyncStatus = new DSOperationCompletedEventArgs();
                        dsSyncStatus.Success = false;
                        dsSyncStatus.Exception = new DsErrorDescription() { Line1 = "" };

                        m_DSOperationCompletedEventArgs = dsSyncStatus;
                        manResetEvent.Set();

                    }
                }

                // Blocks the worker thread until DSSyncCompleted, the Cancelled handler, or the
                // conflict catch block sets the event.
                manualResetEvent.WaitOne();
                // The pending flag decides the outcome. If both a completion and a Cancel arrive,
                // the run is still reported as cancelled.
                if (desktopServiceBacgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
            finally
            {
                // Clearing and disposing under the lock means ReleaseWait either sets the event
                // before it is disposed or finds null. The field is cleared only if it still holds
                // this run's event.
                lock (_locker)
                {
                    if (manualResetEvent == manResetEvent)
                    {
                        manualResetEvent = null;
                    }
                    if (manResetEvent != null)
                    {
                        manResetEvent.Dispose();
                    }
                }
            }
        }

        private void dsSyncController_OnDSSyncProgressChanged(object sender, DSOperationCompletedEventArgs e)
        {
            // The percentage passes through unchanged, and DownloadContentDetail travels as the
            // UserState of ProgressChangedEventArgs.
            var progressChangedEventArg = new ProgressChangedEventArgs(e.ProgressPercentage, (object)e.DownloadContentDetail);
            desktopServiceBackgroundWorker_ProgressChanged(sender, progressChangedEventArg);
        }

        /// <summary>
        /// Success requires no error and a non-empty result. On failure the worker is never
        /// started, and Completed is raised directly from this callback.
        /// </summary>
        private void GetJson2UrisCompleted(object sender, GetJson2UrisCompletedEventArgs e)
        {
            if (e.Error == null && e.Result != null && e.Result.Count > 0)
            {
                ClientSideLogger.Log(TargetOperation.HttpProxy, UserEventType.Operation, TargetType.User, SubType.Complete,
				new NameValuePair { Name = "Comment", Value = "HttpProxy: GetJson2UrisCompleted" });
                                
                // Replaces the shared cache with a fresh dictionary, so entries from an earlier
                // discovery call do not survive.
                m_Services = new Dictionary<string, ServiceDescription>();
                foreach (var serviceDescription in GetServicesfromJsonParameter(e.Result))
                {
                    m_Services.Add(serviceDescription);
                }
                desktopServiceBacgroundWorker.RunWorkerAsync();
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.HttpProxy, UserEventType.Operation, TargetType.User, SubType.Complete,
                new NameValuePair { Name = "Comment", Value = "HttpProxy: GetJson2UrisCompleted" }, new NameValuePair
                                                                                                     {
                                                                                                         Name="Exception",Value= e.Error == null?"e.Result.Count <= 0": e.Error.Message
                                                                                                     });
                // The arguments object from an earlier run is reused when present, so fields other
                // than Success and Exception, such as RemoteId, keep their earlier values.
                if (m_DSOperationCompletedEventArgs == null)
                {
                    m_DSOperationCompletedEventArgs = new DSOperationCompletedEventArgs();
                }
                m_DSOperationCompletedEventArgs.Success = false;
                m_DSOperationCompletedEventArgs.Exception = new DsErrorDescription() { Line1 = "" };

                if (Completed != null)
                {
                    Completed(this, m_DSOperationCompletedEventArgs);
                }
            }
        }
    }
}
