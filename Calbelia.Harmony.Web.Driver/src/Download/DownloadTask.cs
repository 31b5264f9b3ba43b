using System;
using System.ComponentModel;
using Calbelia.Harmony.Web.Driver.RomDataService;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Operation;
using System.ServiceModel.Channels;
using System.ServiceModel;
using Calbelia.Harmony.Web.Driver.Task;

namespace Calbelia.Harmony.Web.Driver.Download
{
    /// <summary>
    /// Runs a WCF request on a worker and blocks the worker until the completion handler has run.
    /// </summary>
    public class DownloadTask : TaskBase
    {
        private object m_Lock = new object();
        private bool m_Completed;

        public DownloadTask(IExtendedUnit unit, Uri uri)
        {
            this.Unit = unit;

            BasicHttpBinding binding = new BasicHttpBinding();
            // Both limits are set to the same value; replies larger than this many bytes are
            // rejected by the binding.
            binding.MaxBufferSize = 2065536;
            binding.MaxReceivedMessageSize = 2065536;
            // An https address is asked over TLS, with the server's certificate checked.
            binding.Security.Mode = uri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
            EndpointAddress endPoint = new EndpointAddress(uri);
            RomDataClient = new RomDataLibraryClient(binding, endPoint);
        }

        protected RomDataLibraryClient RomDataClient { get; private set; }
        protected IExtendedUnit Unit { get; set; }

        public void WaitToBeCompleted()
        {
            // Waits only while OnCompleted has not run, so a reply that came in before this call
            // does not leave the worker blocked.
            lock (m_Lock)
            {
                while (!m_Completed)
                {
                    System.Threading.Monitor.Wait(m_Lock);
                }
            }
        }

        public void OnCompleted()
        {
            lock (m_Lock)
            {
                m_Completed = true;
                // PulseAll wakes every thread waiting on this task, not just the one that issued
                // the request.
                System.Threading.Monitor.PulseAll(m_Lock);
            }
        }

    }

    public class DownloadOperationDataTask : DownloadTask
    {
        private OperationBase m_Operation;

        /// <summary>
        /// The operation's unit must already carry OperationData with a DataUri, since the base
        /// constructor reads it before anything else runs.
        /// </summary>
        public DownloadOperationDataTask(OperationBase operation)
            : base(operation.Unit, operation.Unit.OperationData.DataUri)
        {
            m_Operation = operation;
            // The handler is attached before DoWork issues the request so the completion cannot
            // arrive unobserved.
            RomDataClient.RequestOperationDataCompleted += OnRequestOperationDataCompleted;

        }
        public override void DoWork(object sender, DoWorkEventArgs e)
        {
            RequestOperationData requestOd = new RequestOperationData();
            requestOd.SkinId = Unit.Skin.ToString();
            requestOd.OperationName = m_Operation.Name;

            RomDataClient.RequestOperationDataAsync(requestOd);

            // Blocks this worker until OnRequestOperationDataCompleted calls OnCompleted.
            WaitToBeCompleted(); 
            
        }


       private void OnRequestOperationDataCompleted(object sender, RequestOperationDataCompletedEventArgs e)
        {
           // A failed call fails the operation, whose later tasks are then dropped; the waiter is
           // released either way.
           if (e.Error == null)
           {
               RomDataService.OperationData op = e.Result;
               m_Operation.RomManager.OperationData = new Operation.OperationData(op.DataStream, op.DataType);
           }
           else
           {
               m_Operation.ReactToError(e.Error);
           }

           OnCompleted();
            
        }

       /// <summary>
       /// An operation failed by its data download is completed here, on the thread its other tasks
       /// complete on, since its later tasks are dropped and never complete it.
       /// </summary>
       public override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
       {
           if (m_Operation.HasFailed())
           {
               m_Operation.Completed();
           }
       }

       /// <summary>
       /// The task counts as canceled once its operation reports failure.
       /// </summary>
       public override bool IsCanceled()
       {
           return m_Operation.HasFailed(); 
       }


    }

    public class DownloadRomTemplateTask : DownloadTask
    {
        public DownloadRomTemplateTask(IExtendedUnit unit, RomTemplate template, Uri uri) 
            : base(unit, uri)
        {
            RomDataClient.RequestRomDataCompleted += OnRequestRomDataCompleted;
            this.Template = template;
        }

        public RomTemplate Template
        {
            get;
            set;
        }

        public override void DoWork(object sender, DoWorkEventArgs e)
        {
            RequestRomData requestData = new RequestRomData();
            // The request's SkinId field carries the model id here, not a skin value.
            requestData.SkinId = Unit.UnitModel.ModelId;
            requestData.ActionType = Template.Name;

            RomDataClient.RequestRomDataAsync(requestData);
            
            WaitToBeCompleted();
        }

     
        private void OnRequestRomDataCompleted(object sender, RequestRomDataCompletedEventArgs e)
        {
            // On error the template keeps its previous content, but the waiter is still released
            // below.
            if (e.Error == null)
            {
                RomOutput output = e.Result;
                Template.Template = output.RomTemplate;
            }

            OnCompleted();
        }


    }
}
