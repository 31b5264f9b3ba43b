using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Calbelia.Harmony.Web.Driver.Unit;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Driver.Builder;
using Calbelia.Harmony.Web.Driver.Parser;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// Base for device operations, holding the command list, status, errors, attributes and
    /// buffers. Status values: 0 Init, 1 Success, -1 Failed, -2 Cancel requested, -3 Canceled.
    /// </summary>
    public class OperationBase
    {
        public const int ConstantStatusInit = 0;
        public const int ConstantStatusSuccess = 1;
        public const int ConstantStatusFailed = -1;
        public const int ConstantStatusCancelRequested = -2;
        public const int ConstantStatusCanceled = -3;
        private List<Command> m_CommandList = new List<Command>();
        /// <summary>
        /// Errors saved by Reset, so BuildMessageFromAllErrors can report earlier attempts.
        /// </summary>
        private IList<Exception> m_AllPreviousErrors = new List<Exception>();

        private StateVariables m_OldStateVariables = new StateVariables(false);
        private StateVariables m_NewStateVariables = new StateVariables(false);

        private Dictionary<String, string> m_Attributes = new Dictionary<string, string>();
        private Dictionary<String, StringBuilder> m_Buffers = new Dictionary<string, StringBuilder>();
        private IOperationManager m_Manager;
        private RomManager m_RomManager;

        public IOperationManager OperationManager
        {
            get
            {
                return m_Manager;
            }
        }

        public RomManager RomManager
        {
            get
            {
                return m_RomManager;
            }
        }

        public ICollection<Command> CommandList
        {
            get
            {
                return m_CommandList;
            }
        }

        public OperationBase(IExtendedUnit unit, IOperationManager manager, string name)
        {
            this.Unit = unit;
            this.Name = name;
            m_Manager = manager;
            m_RomManager = new RomManager(this);
            // Reset runs while Error is still null, so nothing is saved to the error history at
            // construction.
            Reset();
        }

        public string Name
        {
            get;
            set;
        }

        public bool UIAware
        {
            get;
            protected set;
        }

        public int Progress
        {
            get;
            set;
        }

        public int Status
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        /// <summary>
        /// The current error (exception) for an operation.
        /// </summary>
        public Exception Error
        {
            get;
            set;
        }

        /// <summary>
        /// The pending error (exception) for an operation. Upon completion, if this error is not 
        /// null and there is no other error, the actual error is set to this error.
        /// </summary>
        public Exception PendingError
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a text message of all the errors that have occurred from and will ever occur for this operation
        /// object.
        /// </summary>
        /// <returns>String representing the message text of all the errors that ever occur for this operation</returns>
        public string BuildMessageFromAllErrors()
        {
            StringBuilder stringBuilder = new System.Text.StringBuilder();
            int exceptionCounter = 1;
            foreach (Exception exception in m_AllPreviousErrors)
            {
                stringBuilder.Append("Exception " + exceptionCounter + " message is " + exception.Message);
                stringBuilder.AppendLine();
                exceptionCounter++;
            }
            stringBuilder.Append("Current Exception message is " + (Error == null ? "null" : Error.Message));
            stringBuilder.AppendLine();
            return stringBuilder.ToString();
        }

        public string MessageProgress
        {
            get;
            set;
        }

        public int DynamicDataSize
        {
            get;
            set;
        }

        public IExtendedUnit Unit
        {
            get;
            set;
        }

        public Command ActiveCommand
        {
            get;
            set;
        }

        public void AddCommand(Command command)
        {
            m_CommandList.Add(command);
        }

        /// <summary>
        /// Cancel the Operation. If this is Init, set to CancelRequested.
        /// </summary>
        public void Cancel()
        {
            // A cancel request is accepted only in Init; later requests are ignored.
            if (this.Status == ConstantStatusInit)
            {
                this.Status = ConstantStatusCancelRequested;
                
                // PendingError is set as well, so that it can be checked
                // in addition to using the status flag.
                this.PendingError = new OperationCanceledException();
            }
        }

        public virtual void Completed()
        {
            // A pending cancel turns into the real error only when no other error exists, so a
            // real failure wins over a cancel.
            if ((PendingError != null) && (Error == null))
            {
                Error = PendingError;
                this.Status = ConstantStatusCanceled;
            }

            // Guard against changing the status unnecessarily. E.g. the status
            // could already be set to Cancelled if a cancellation is successful.
            if (this.Status == ConstantStatusInit)
            {
                if (this.Error != null)
                {
                    this.Status = ConstantStatusFailed;
                }
                else
                {
                    // A completed operation is a Successful operation.
                    this.Status = ConstantStatusSuccess;
                }
            }
        }

        /// <summary>
        /// Create a list of roms that contain the generated commands.
        /// </summary>
        public void CreateRomBuilders()
        {
            this.RomManager.CreateBuilders(this.Name);
        }

        /// <summary>
        /// Override this method in derived types to extract specific information about the cause of a failiure during execution.
        /// </summary>
        /// <param name="exception">The exception that voided the preexecute behavior of a command</param>
        public virtual void ReactToError(Exception exception)
        {
            // The first error is kept; later ones are dropped.
            if (this.Error == null)
            {
                this.Error = exception;
            }
        }

        public StateVariables OldStateVariables
        {
            get
            {
                return m_OldStateVariables;
            }
        }

        public StateVariables NewStateVariables
        {
            get
            {
                return m_NewStateVariables;
            }
        }

        public void AddAttribute(string key, string value)
        {
            m_Attributes[key] = value;
        }

        public string GetAttribute(string key)
        {
            // Throws KeyNotFoundException for a missing key; check AttributeContainsKey first.
            return m_Attributes[key];
        }

        public bool AttributeContainsKey(string key)
        {
            return m_Attributes.ContainsKey(key);
        }

        public bool HasFailed()
        {
            return (this.Error != null);
        }

        public bool RemoveAttribute(string key)
        {
            return m_Attributes.Remove(key);
        }

        public int CalculateProgress(int commandIndex)
        {
            // The overall percentage spreads each rom evenly. For example, rom index 1 of 4 at
            // command 5 of 10 gives (100 + 50) / 4 = 37. Progress never goes down. It divides by
            // zero if the command list or the rom count is empty.
            int progress = (int)((100.0 * m_RomManager.IndexOfCurrentRom + 100.0 * commandIndex / m_CommandList.Count) / m_RomManager.Count);
            if (progress > this.Progress)
            {
                return progress;
            }
            else
            {
                return this.Progress;
            }
        }

        public void AppendToBuffer(string key, string value)
        {
            StringBuilder buffer;
            if (!m_Buffers.TryGetValue(key, out buffer))
            {
                buffer = new StringBuilder();
                m_Buffers[key] = buffer;
            }

            buffer.Append(value);
        }

        public StringBuilder GetBuffer(string key)
        {
            StringBuilder buffer = null;
            m_Buffers.TryGetValue(key, out buffer);
            return buffer;
        }

        public bool WasCanceled()
        {
            // True only while a request is pending; once Completed runs, the status becomes
            // Canceled and this returns false.
            return (this.Status == ConstantStatusCancelRequested);
        }

        public void Reset()
        {
            // Saves the current error to the history before clearing it, so a retry keeps the
            // earlier failures.
            if (this.Error != null)
            {
                m_AllPreviousErrors.Add(this.Error);
            }
            this.Status = ConstantStatusInit;
            this.Error = null;
            this.PendingError = null;
            this.Message = "";
            this.MessageProgress = "";
        }

        public virtual OperationEventArgs CreateStartEventArgs()
        {
            return new OperationEventArgs(Name, (IUnit)this.Unit);
        }

        public virtual OperationEventArgs CreateProgressEventArgs()
        {
            return new OperationEventArgs(Name, (IUnit)this.Unit, Progress, MessageProgress);
        }

        public virtual OperationEventArgs CreateCompletedEventArgs()
        {
            // On failure, no properties are returned; the unit's initialization message is
            // appended to the error text.
            if (Error != null)
            {
                Exception exception = new OperationException(Error.Message + this.Unit.InitializationErrorMessage, Error);
                return new OperationEventArgs(Name, (IUnit)this.Unit, exception);
            }
            System.Collections.Generic.Dictionary<string, string> allProperties = new System.Collections.Generic.Dictionary<string, string>();
            foreach (string bufferKey in m_Buffers.Keys)
            {
                StringBuilder buffer = this.GetBuffer(bufferKey);
                // Only keys starting with "arg::" are reported. Attributes are copied after
                // buffers, so an attribute wins over a buffer with the same processed key.
                if (buffer != null && bufferKey.StartsWith("arg::", StringComparison.Ordinal))
                {
                    allProperties[PostActionFactory.GetProcessedKey(bufferKey)] = buffer.ToString();
                }
            }

            foreach (string attributeKey in m_Attributes.Keys)
            {
                string attribute = this.GetAttribute(attributeKey);
                if (attributeKey.StartsWith("arg::", StringComparison.Ordinal))
                {
                    allProperties[PostActionFactory.GetProcessedKey(attributeKey)] = attribute;
                }
            }
            return new OperationEventArgs(Name, (IUnit)this.Unit, Progress, Message, allProperties);
        }


        /// <summary>
        /// Inserts a new runtime command at insertIndex. 
        /// </summary>
        /// <param name="insertIndex">Index where the new command needs to be inserted</param>
        /// <param name="runtimeCommand">The command to be inserted</param>
        internal void InsertCommand(int insertIndex, RuntimeCommand runtimeCommand)
        {
            // Index equal to Count appends; anything larger throws instead of an
            // ArgumentOutOfRangeException. A negative index still throws that exception from List.
            if (m_CommandList.Count >= insertIndex)
            {
                m_CommandList.Insert(insertIndex, runtimeCommand);
            }
            else
            {
                throw new OperationException("DS7000","OperationBase: InsertCommand: List of commands out of bound.");
            }
        }

        /// <summary>
        /// Inserts a list of new runtime commands at insertIndex. 
        /// </summary>
        /// <param name="insertIndex">Index where the new command needs to be inserted</param>
        /// <param name="commands">The command list to be inserted</param>
        internal void InsertRangeOfCommands(int insertIndex, List<Command> commands)
        {
            if (m_CommandList.Count >= insertIndex)
            {
                m_CommandList.InsertRange(insertIndex, commands);
            }
            else
            {
                throw new OperationException("DS7000","OperationBase: InsertRangeOfCommands: List of commands out of bound.");
            }
        }

        /// <summary>
        /// Returns the string representing the current operation.
        /// </summary>
        /// <returns>A string reprensentation of an Operation.</returns>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("Operation name [" + this.Name + "]");
            if (ActiveCommand == null)
            {
                stringBuilder.Append("NO active command ");
            }
            else
            {
                stringBuilder.Append("Active command [" + ActiveCommand + "]");
            }

            return stringBuilder.ToString();
        }
    }
}
