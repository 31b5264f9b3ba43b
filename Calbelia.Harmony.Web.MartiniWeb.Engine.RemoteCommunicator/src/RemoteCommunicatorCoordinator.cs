/*
 * Sits between callers and an IDesktopServiceClient, forwarding start and cancel requests and
 * re-raising the client's started and completed events, which the constructor subscribes to.
 * Within this class the running operation is cleared only on completion or after a failed start.
 * The current name, deferred name, cancel flag and active unit are shared state, changed under one
 * lock. A cancel reaches the client only after a start has supplied a unit, and a deferred request
 * starts inside the completion handler before subscribers hear of the completion.
 */
using System;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Data.DesktopServices.Service;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// Allows one desktop-service operation at a time. A request made while a cancel is pending is
    /// kept and started once the operation being cancelled completes, however it ends.
    /// </summary>
    public class RemoteCommunicatorCoordinator
    {
        public event EventHandler<OperationEventArgs> OperationStarted;
        public event EventHandler<OperationEventArgs> OperationCompleted;
        /// <summary>
        /// Monitor locks are reentrant, so the public StartOperation and the completion handler can
        /// call the private StartOperation while already holding this lock.
        /// </summary>
        private object m_DesktopServiceSynchronizationObject = new object();

        private IDesktopServiceClient m_DesktopServiceClient;
        private IUnit m_ActiveUnit;
        /// <summary>
        /// Null or empty means idle; otherwise it holds the enum name of the running operation.
        /// </summary>
        public string CurrentOperationName; 
        /// <summary>
        /// Only one request is kept: a second request during the same cancel overwrites the first.
        /// </summary>
        public string DeferredOperationName;
        public bool IsOperationBeingCanceled;

        public RemoteCommunicatorCoordinator(IDesktopServiceClient desktopServiceClient) {
            m_DesktopServiceClient = desktopServiceClient;
            m_DesktopServiceClient.OperationStarted += new EventHandler<OperationEventArgs>(m_DesktopServiceClient_OperationStarted);
            m_DesktopServiceClient.OperationCompleted += new EventHandler<OperationEventArgs>(DesktopServiceClient_OperationCompleted);
        }

        public void StartOperation(RemoteOperationType operationName, IUnit activeUnit) {
            lock (m_DesktopServiceSynchronizationObject)
            {
                // Taken only by a request that starts or is deferred, so a request rejected or
                // ignored as busy leaves the running operation's unit, which cancel uses.
                if (String.IsNullOrEmpty(CurrentOperationName) || IsOperationBeingCanceled)
                    m_ActiveUnit = activeUnit;
                // The enum value travels as its ToString name, which is what the client receives
                // and what the same-operation check compares.
                StartOperation(operationName.ToString());
            }
        }

        private void StartOperation(string operationName) {

            lock (m_DesktopServiceSynchronizationObject) 
            {
                if (!String.IsNullOrEmpty(CurrentOperationName))
                {
                    if (IsOperationBeingCanceled)
                    {
                        DeferredOperationName = operationName;
                        return;
                    }
                    // Asking again for the operation that is already running is ignored rather
                    // than treated as an error.
                    if (operationName == CurrentOperationName)
                        return;
                    
                    throw new OperationInProgressException(string.Format("Another operation (\"{0}\") is already in progress! Cannot start \"{1}\"!", CurrentOperationName, operationName));
                }

                CurrentOperationName = operationName;

                try
                {
                    m_DesktopServiceClient.StartOperation(m_ActiveUnit, operationName);
                }
                catch
                {
                    // A start that the service refused leaves no operation running; the caller
                    // gets the exception.
                    CurrentOperationName = String.Empty;
                    throw;
                }

            }
        }
        
        /// <summary>
        /// Sends at most one cancel per operation: nothing happens before any unit is known, while
        /// idle, or while a cancel is already pending.
        /// </summary>
        public void CancelCurrentOperation() 
        {
            if (null != m_ActiveUnit)
            {
                lock (m_DesktopServiceSynchronizationObject)
                {

                    if (String.IsNullOrEmpty(CurrentOperationName) ||
                    IsOperationBeingCanceled)
                        return;
       
                    
                    // Set before calling the client, so starts requested from now until completion
                    // are deferred rather than rejected.
                    IsOperationBeingCanceled = true;

                    m_DesktopServiceClient.CancelOperation(m_ActiveUnit, CurrentOperationName);
                }
            }
        }

        void m_DesktopServiceClient_OperationStarted(object sender, OperationEventArgs e)
        {
            if (null != this.OperationStarted)
            {
                OperationStarted(sender, e);
            }
        }

        void DesktopServiceClient_OperationCompleted(object sender, OperationEventArgs e)
        {
            lock (m_DesktopServiceSynchronizationObject)
            {
                // Cleared on every completion, whether or not a cancel was pending.
                CurrentOperationName = String.Empty;
                // A cancel asked for ends with the operation, whether it completes cancelled, with
                // another error or normally; then the deferred start runs.
                if (IsOperationBeingCanceled || IsOperationCanceled(e.Error))
                {
                    IsOperationBeingCanceled = false;
                    if (!String.IsNullOrEmpty(DeferredOperationName))
                    {
                        // Runs with the unit stored by the deferring request; since the name was
                        // just cleared and the flag reset, it takes the idle path and starts.
                        StartOperation(DeferredOperationName);
                        DeferredOperationName = String.Empty;
                    }
                }
            }
            // Raised after the lock is released and after any deferred start, so subscribers
            // already see the next operation as current.
            if (null != OperationCompleted)
            {
                OperationCompleted(sender, e);
            }
        }

        private static bool IsOperationCanceled(Exception ex)
        {
            return DsErrorCodes.IsOperationCanceled(ex);
        }
    }

    /// <summary>
    /// Thrown by StartOperation when a different operation is requested while one runs and no
    /// cancel is pending; its message gets a "RemoteCommunicator: " prefix.
    /// </summary>
    public class OperationInProgressException : Exception
    {
        public OperationInProgressException(string msg)
            : base("RemoteCommunicator: " + msg)
        { }
    }

}
