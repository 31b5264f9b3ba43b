/*
 * Tracks one device command through integer statuses, from New through Started and Queued to
 * Returned and Completed, with Rebooted and Waiting in between when a reboot is awaited.
 * GetNextAction maps the current status to the next step for the caller. Execute builds a
 * SimpleDummyEngineCommand from the unit and hands it to the connector, and Query or
 * QueryHBusCommand poll that engine command and move the status on. ProcessPostActions runs the
 * post-actions on the collected response packets and then marks the command Completed. A single
 * static DispatcherTimer, shared by every Command, sets a timed-out flag that GetNextAction turns
 * into an exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Threading;
using Calbelia.Harmony.Web.Driver.Task;
using Calbelia.Harmony.Web.Driver.Unit;
using System.Text;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class Command
    {
        /// <summary>
        /// Used when the constructor gets a zero or negative timeout; ResetTimer treats these
        /// values as milliseconds.
        /// </summary>
        public const int ConstantDefaultTimeout = 20000;
        /// <summary>
        /// Added once for TimerTimeout and twice for WaitTimeout, so the 20000 default gives 22000
        /// and 24000.
        /// </summary>
        public const int ConstantDefaultTimeoutPlus = 2000;
        /// <summary>
        /// GetNextAction requests a connectivity check whenever CheckStatusCounter is a multiple of
        /// this, including zero on the first call.
        /// </summary>
        public const int ConstantCheckConnectivityInterval = 100;

        /// <summary>
        /// AdvanceStatus adds one, so the numeric order of these values is the order of steps;
        /// InProgress counts everything below Returned as unfinished.
        /// </summary>
        public const int ConstantStatusNew = 0;
        public const int ConstantStatusStarted = 1;
        public const int ConstantStatusQueued = 2;
        public const int ConstantStatusRebooted = 3;
        public const int ConstantStatusWaiting = 4;
        public const int ConstantStatusReturned = 5;
        public const int ConstantStatusCompleted = 6;

        /// <summary>
        /// Compared against characters 2 and 3 of the engine's response string in QueryHBusCommand.
        /// </summary>
        public const string ConstantHBusCommand = "08";

        private string m_Name;
        private int m_Timeout;
        private string m_Message;
        private ICollection<string> m_SendingPackets = new List<String>();
        /// <summary>
        /// Replaced with the engine's response collection on success, so packets added earlier
        /// through AddReceivingPacket are dropped at that point.
        /// </summary>
        private ICollection<string> m_ReceivingPackets = new List<String>();
        private List<PostAction> m_PostActions = new List<PostAction>();
        private bool m_WaitForReboot;
        private bool m_TimedOut;
        private byte[] m_EndPacket;
        /// <summary>
        /// Created in Execute and reused by both query methods and Cancel; it is null before
        /// Execute has run in Started status.
        /// </summary>
        private SimpleDummyEngineCommand m_SdeCommand;
        /// <summary>
        /// Held once so that ResetTimer can remove the same delegate instance it added to the Tick
        /// event.
        /// </summary>
        private EventHandler m_TimerEventHandler;

        /// <summary>
        /// Static, so all Command instances share one timer, and each ResetTimer(true) overwrites
        /// its interval with that command's TimerTimeout.
        /// </summary>
        private static DispatcherTimer timer;

        public Command(string name, int timeout, string message)
        {
            this.m_Name = name;
            this.m_Message = message;
            if (timeout <= 0)
            {
                this.m_Timeout = ConstantDefaultTimeout;
            }
            else
            {
                this.m_Timeout = timeout;
            }
            // A new command starts at New with a zero counter, so its first GetNextAction that
            // passes the error checks asks for a connectivity check.
            this.ResetStatus();
            this.ResetCheckCounter();
            m_TimerEventHandler = new EventHandler(Timer_Tick);
        }

        internal void SetEndPacket(byte[] endPacket)
        {
            this.m_EndPacket = endPacket;
        }

        internal byte[] GetEndPacket()
        {
            return this.m_EndPacket;
        }

        public void SetWaitForReboot(bool waitForReboot)
        {
            this.m_WaitForReboot = waitForReboot;
        }

        public ICollection<String> SendingPackets
        {
            get
            {
                return m_SendingPackets;
            }
        }

        public ICollection<String> ReceivingPackets
        {
            get
            {
                return m_ReceivingPackets;
            }
        }

        public ICollection<PostAction> PostActions
        {
            get
            {
                return m_PostActions;
            }
        }

        public void AddSendingPacket(string packet)
        {
            m_SendingPackets.Add(packet);
        }

        public void AddReceivingPacket(string packet)
        {
            m_ReceivingPackets.Add(packet);
        }

        public void AddPostAction(PostAction postAction)
        {
            this.m_PostActions.Add(postAction);
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        public int Timeout
        {
            get
            {
                return this.m_Timeout;
            }
        }

        /// <summary>
        /// Interval for the shared timer; a timeout of 5000 gives 7000 ms.
        /// </summary>
        public int TimerTimeout
        {
            get { return this.m_Timeout + ConstantDefaultTimeoutPlus; }
        }

        /// <summary>
        /// A timeout of 5000 gives 9000.
        /// </summary>
        public int WaitTimeout
        {
            get
            {
                return this.m_Timeout + ConstantDefaultTimeoutPlus + ConstantDefaultTimeoutPlus;
            }
        }

        public string Message
        {
            get
            {
                return m_Message;
            }
        }

        public int ReceivingPacketNumber
        {
            get;
            set;
        }

        public string Error
        {
            get;
            set;
        }

        public int Status
        {
            get;
            set;
        }

        /// <summary>
        /// Incremented by every query call, even outside Queued, and by GetNextAction when it
        /// returns the connectivity check; only the constructor resets it.
        /// </summary>
        public int CheckStatusCounter
        {
            get;
            private set;
        }

        private void ResetCheckCounter()
        {
            this.CheckStatusCounter = 0;
        }

        /// <summary>
        /// Acts only in Started status, passing the unit's device id and packet sizes plus this
        /// command's packets, packet number, timeout and end packet to the engine command. The
        /// status moves to Queued only if the engine reports the command in progress after
        /// ExecuteCommand; otherwise it stays Started.
        /// </summary>
        public void Execute(IExtendedUnit unit)
        {
            if (this.Status == ConstantStatusStarted)
            {
                this.m_SdeCommand = new SimpleDummyEngineCommand(unit.DeviceId, unit.RequestPacketSize, unit.ResponsePacketSize, this.m_SendingPackets, ReceivingPacketNumber, this.m_Timeout, this.m_EndPacket);
                unit.Connector.ExecuteCommand(this.m_SdeCommand);
                if (m_SdeCommand.IsInProgress())
                {
                    this.AdvanceStatus();
                }
            }
        }

        /// <summary>
        /// Nothing changes while the engine is still in progress. Once it stops, success stores its
        /// responses, cancellation marks the command Completed, and failure throws: a timeout
        /// failure gets OperationTimeoutException with the request string, and any other failure
        /// gets an OperationException with the engine's error text.
        /// </summary>
        public void Query(IExtendedUnit unit)
        {
            this.CheckStatusCounter++;
            if (this.Status == ConstantStatusQueued)
            {
                unit.Connector.QueryCommand(this.m_SdeCommand);
                if (!this.m_SdeCommand.IsInProgress())
                {
                    if (this.m_SdeCommand.IsSuccess())
                    {
                        this.m_ReceivingPackets = this.m_SdeCommand.ResponsePackets;
                        if (this.m_WaitForReboot == false)
                        {
                            // Without a reboot wait, the status jumps straight to Returned,
                            // skipping Rebooted and Waiting.
                            this.Status = ConstantStatusReturned;
                        }
                        else
                        {
                            // From Queued this lands on Rebooted, which GetNextAction maps to
                            // waiting for reboot.
                            this.AdvanceStatus();
                        }
                    }
                    else if (this.m_SdeCommand.IsCanceled())
                    {
                        this.Pass();
                    }
                    else if (this.m_SdeCommand.IsFailure())
                    {
                        if (this.m_SdeCommand.IsTimeout())
                        {
                            throw new OperationTimeoutException("SDE timeout! Request Packet: " + this.m_SdeCommand.RequestString);
                        }
                        throw new OperationException(OperationException.ConstantErrDs5008, this.m_SdeCommand.ErrorText);
                    }
                }
            }
        }

        /// <summary>
        /// Works like Query, except that a finished engine command with null response packets
        /// throws HBusCommandNoResponseException before any success or failure check. A single
        /// response whose command field matches the HBus code makes it re-send the engine command
        /// instead.
        /// </summary>
        public void QueryHBusCommand(IExtendedUnit unit)
        {
            this.CheckStatusCounter++;
            if (this.Status == ConstantStatusQueued)
            {
                unit.Connector.QueryCommand(this.m_SdeCommand);
                if (!this.m_SdeCommand.IsInProgress())
                {
                    // A non-null response with more than one packet, or with a different command
                    // code, falls through to the normal outcome handling below.
                    if (this.m_SdeCommand.ResponsePackets!=null)
                    {
                        if (this.m_SdeCommand.ResponsePackets.Count == 1)
                        {
                            // The response string is read as hex text. If characters 8 and 9 are
                            // "02" and characters 10 to 13 are "0005", the length is 2 bytes, the
                            // value is 5, and 4 secondary packets are set.
                            string command = this.m_SdeCommand.ResponseString.Substring(2, 2);
                            if (command == Command.ConstantHBusCommand)
                            {
                                int TotalResponsePacket = Convert.ToInt32(this.m_SdeCommand.ResponseString.Substring(8, 2), 16);
                                int ResponsePacketRequired = (Convert.ToInt32(this.m_SdeCommand.ResponseString.Substring(10, TotalResponsePacket * 2), 16)) - 1;

                                this.m_SdeCommand.SetReceivingSecondaryPacketCount(ResponsePacketRequired);

                                // The same engine command is re-sent with its secondary packet
                                // count, and Status stays Queued for the next query.
                                unit.Connector.ExecuteCommand(this.m_SdeCommand);
                                return;
                            }
                        }
                    }
                    else
                    {
                        throw new HBusCommandNoResponseException();
                    }

                    if (this.m_SdeCommand.IsSuccess())
                    {
                        this.m_ReceivingPackets = this.m_SdeCommand.ResponsePackets;
                        if (this.m_WaitForReboot == false)
                        {
                            this.Status = ConstantStatusReturned;
                        }
                        else
                        {
                            this.AdvanceStatus();
                        }
                    }
                    else if (this.m_SdeCommand.IsCanceled())
                    {
                        this.Pass();
                    }
                    else if (this.m_SdeCommand.IsFailure())
                    {
                        if (this.m_SdeCommand.IsTimeout())
                        {
                            throw new OperationTimeoutException("SDE timeout! Request Packet: " + this.m_SdeCommand.RequestString);
                        }
                        throw new OperationException(OperationException.ConstantErrDs5008, this.m_SdeCommand.ErrorText);
                    }
                }
            }
        }

        /// <summary>
        /// Only a Queued command has an engine command at the connector; the next query sees the
        /// cancellation and marks the command Completed.
        /// </summary>
        public void Cancel(IExtendedUnit unit)
        {
            if (this.Status == ConstantStatusQueued)
            {
                unit.Connector.CancelCommand(this.m_SdeCommand);
            }
        }

        public void ResetStatus()
        {
            this.Status = ConstantStatusNew;
        }

        public void AdvanceStatus()
        {
            this.Status++;
        }

        public void Pass()
        {
            this.Status = ConstantStatusCompleted;
        }

        /// <summary>
        /// Rebooted and Waiting count as in progress; Returned and Completed do not.
        /// </summary>
        public bool InProgress()
        {
            return (this.Status < ConstantStatusReturned);
        }

        /// <summary>
        /// Checks run in a fixed order: operation failure, operation cancellation and the timer
        /// flag override any status, and Rebooted or Waiting return before the connectivity check.
        /// When the counter is a multiple of 100, the method bumps it so the following call moves
        /// on. For example, counter 0 on a New command returns CheckConnectivity, and the next call
        /// returns Transform or Execute. Started maps to Query, Queued maps to QueryDevice, and
        /// Returned or Completed map to Transform.
        /// </summary>
        public int GetNextAction(OperationBase operation, int currentCommandIndex)
        {
            if (operation.HasFailed())
            {
                throw operation.Error;
            }
            if (operation.WasCanceled())
            {
                return RemoteOperationTask.ConstantOperationCancel;
            }
            if (this.m_TimedOut)
            {
                throw new OperationTimeoutException("Operation Timer timeout!");
            }
            if (this.Status == ConstantStatusRebooted)
            {
                return RemoteOperationTask.ConstantOperationWaitForReboot;
            }
            if (this.Status == ConstantStatusWaiting)
            {
                return RemoteOperationTask.ConstantOperationWaitForResponse;
            }
            if (this.CheckStatusCounter % ConstantCheckConnectivityInterval == 0)
            {
                this.CheckStatusCounter++;
                return RemoteOperationTask.ConstantOperationCheckConnectivity;
            }
            if (this.Status == ConstantStatusNew)
            {
                if (this.TransformCommand(operation, currentCommandIndex))
                {
                    return RemoteOperationTask.ConstantOperationTransform;
                }
                return RemoteOperationTask.ConstantOperationExecute;
            }
            if (this.Status == ConstantStatusStarted)
            {
                return RemoteOperationTask.ConstantOperationQuery;
            }
            if (this.Status == ConstantStatusQueued)
            {
                return RemoteOperationTask.ConstantOperationQueryDevice;
            }
            return RemoteOperationTask.ConstantOperationTransform;
        }

        /// <summary>
        /// Runs only in Returned, calling the post-actions in the order they were added, and only
        /// when at least one response packet exists; the command is marked Completed either way.
        /// </summary>
        public void ProcessPostActions()
        {
            if (this.Status == ConstantStatusReturned)
            {
                int nResponsePackets = this.m_ReceivingPackets.Count;
                if (nResponsePackets > 0)
                {
                    foreach (
                    PostAction pa in this.m_PostActions)
                    {
                        pa.DoAction(m_ReceivingPackets);
                    }
                }
                this.Pass();
            }
        }

        /// <summary>
        /// The base version never transforms; an override returning true makes GetNextAction answer
        /// Transform instead of Execute for a New command.
        /// </summary>
        public virtual bool TransformCommand(OperationBase currentOperation, int currentCommandIndex)
        {
            return false;
        }

        /// <summary>
        /// Creates the shared timer on first use. Starting sets the interval and subscribes this
        /// command's handler, and starts the timer only if it is not already running. Stopping
        /// unsubscribes the handler and stops the timer only while it is enabled, which halts it
        /// for every subscribed command.
        /// </summary>
        public void ResetTimer(bool start)
        {
            if (timer == null)
            {
                timer = new DispatcherTimer();
            }
            if (start)
            {

                timer.Interval = new TimeSpan(0, 0, 0, 0, TimerTimeout);
                timer.Tick += m_TimerEventHandler;
                if (!timer.IsEnabled)
                {
                    timer.Start();
                }
            }
            else 
            {
                if (timer.IsEnabled)
                {
                    timer.Tick -= m_TimerEventHandler;
                    timer.Stop();
                }
            }
        }

        /// <summary>
        /// Sets the flag that GetNextAction turns into OperationTimeoutException, then unsubscribes
        /// and stops so the tick is handled once.
        /// </summary>
        void Timer_Tick(object sender, EventArgs e)
        {
            this.m_TimedOut = true;
            this.ResetTimer(false);
        }

        /// <summary>
        /// Produces a leading newline, the name, timeout and message in brackets with no separators
        /// between them, and a trailing newline.
        /// </summary>
        public override string ToString()
        {
            StringBuilder returnMessage = new StringBuilder();
            returnMessage.AppendLine();

            returnMessage.Append("Command Name is [" + Name + "]");
           
            returnMessage.Append("Timeout is [" + Timeout + "]");
            returnMessage.Append("Message is [" + Message + "]");
            returnMessage.AppendLine();

            return returnMessage.ToString();
        }
    }
}
