/*
 * Drives an operation's ROMs one step at a time. DoWork loops on the worker thread: it reports
 * progress, blocks on m_StepDone until ProgressChanged has run one Step and set the event, then
 * sleeps m_Delay before the next step. Step parses the current ROM on first entry, walks
 * CommandList by m_CommandIndex and dispatches on the action each command returns; reaching the
 * end of the list moves on to the next ROM. A failure inside a step goes to the operation and then
 * either moves on to the next ROM or ends the loop through m_Finished. RunWorkerCompleted finally
 * reports any worker error and marks the operation complete.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Task
{
    /// <summary>
    /// Runs an operation's ROMs against the remote, one command at a time, through the state
    /// machine of Command.GetNextAction. The worker only paces the steps: each step is reported
    /// as progress and runs in ProgressChanged, on the thread that started the worker, since the
    /// connector and the command timer belong to that thread.
    /// </summary>
    public class RemoteOperationTask : OperationTaskBase
    {
        /// <summary>
        /// Action codes returned by Command.GetNextAction and dispatched on in Step; a code with no
        /// case makes the step do nothing, so the same command is asked again after the next
        /// interval.
        /// </summary>
        public const int ConstantOperationExecute = 0;
        public const int ConstantOperationQuery = 1;
        public const int ConstantOperationQueryDevice = 2;
        public const int ConstantOperationTransform = 3;
        public const int ConstantOperationCheckConnectivity = 4;
        public const int ConstantOperationWaitForReboot = 5;
        public const int ConstantOperationWaitForResponse = 6;
        public const int ConstantOperationCancel = 7;

        /// <summary>
        /// Milliseconds between two steps, and between two steps while the remote reboots or a
        /// response is awaited.
        /// </summary>
        private const int ConstantStepInterval = 50;
        private const int ConstantWaitInterval = 1000;

        /// <summary>
        /// Auto-reset, so each Set releases exactly one WaitOne in DoWork: one step is handled per
        /// reported progress.
        /// </summary>
        private AutoResetEvent m_StepDone = new AutoResetEvent(false);
        /// <summary>
        /// Volatile because Step sets it in ProgressChanged while DoWork reads it on the worker
        /// thread.
        /// </summary>
        private volatile bool m_Finished;
        /// <summary>
        /// Reset to ConstantStepInterval before every report; Step may raise it to
        /// ConstantWaitInterval for the sleep that follows that one step.
        /// </summary>
        private int m_Delay;
        /// <summary>
        /// False until the current ROM is parsed; NextRom clears it so the next step parses the
        /// following ROM and restarts m_CommandIndex at 0.
        /// </summary>
        private bool m_RomParsed;
        private int m_CommandIndex;

        public RemoteOperationTask(OperationBase operation)
            : base(operation)
        {
        }

        public override void DoWork(object sender, DoWorkEventArgs e)
        {
            while (!m_Finished)
            {
                m_Delay = ConstantStepInterval;
                // The report is what triggers Step, so it is sent even when the progress value has
                // not changed.
                this.Worker.ReportProgress(this.Operation.Progress);
                // Blocks until the step has finished, so steps never overlap and m_Delay holds the
                // value Step chose.
                m_StepDone.WaitOne();
                // Skips the pause once Step has ended the run, so the worker completes at once.
                if (!m_Finished)
                {
                    Thread.Sleep(m_Delay);
                }
            }
        }

        public override void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                Step();
            }
            finally
            {
                // Set in finally so the worker is released even if Step throws; without it DoWork
                // would wait forever.
                m_StepDone.Set();
            }
        }

        public override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only an error thrown out of DoWork arrives here; failures inside a step are handled
            // in Step.
            if (e.Error != null)
            {
                this.Operation.ReactToError(e.Error);
            }
            this.Operation.Completed();
        }

        private void Step()
        {
            OperationBase operation = this.Operation;
            try
            {
                if (!m_RomParsed)
                {
                    // No ROM left: the run ends without touching the command list.
                    if (!operation.RomManager.HasRom())
                    {
                        m_Finished = true;
                        return;
                    }
                    operation.RomManager.ParseCurrentRom();
                    m_RomParsed = true;
                    m_CommandIndex = 0;
                }

                // All commands of this ROM are done: the next step parses the next ROM, or ends
                // the run if none is left.
                if (m_CommandIndex >= operation.CommandList.Count)
                {
                    NextRom();
                    return;
                }

                Command command = operation.CommandList.ElementAt(m_CommandIndex);
                operation.ActiveCommand = command;
                // m_CommandIndex changes only on Transform, so every other action leaves the same
                // command to be asked again on the next step.
                switch (command.GetNextAction(operation, m_CommandIndex))
                {
                    case ConstantOperationExecute:
                        // New to Started; the command timer runs until the response is processed.
                        command.AdvanceStatus();
                        command.ResetTimer(true);
                        break;
                    case ConstantOperationQuery:
                        command.Execute(operation.Unit);
                        break;
                    case ConstantOperationQueryDevice:
                        command.Query(operation.Unit);
                        break;
                    case ConstantOperationCheckConnectivity:
                        CheckConnectivity(operation.Unit);
                        break;
                    case ConstantOperationWaitForReboot:
                        m_Delay = ConstantWaitInterval;
                        command.AdvanceStatus();
                        break;
                    case ConstantOperationWaitForResponse:
                        m_Delay = ConstantWaitInterval;
                        command.Status = Command.ConstantStatusReturned;
                        break;
                    case ConstantOperationTransform:
                        command.ResetTimer(false);
                        command.ProcessPostActions();
                        m_CommandIndex++;
                        int progress = operation.CalculateProgress(m_CommandIndex);
                        // The OperationManager is notified only when the percentage changes, not
                        // on every finished command.
                        if (progress != operation.Progress)
                        {
                            operation.Progress = progress;
                            operation.OperationManager.OperationInProgress(operation);
                        }
                        break;
                    case ConstantOperationCancel:
                        command.ResetTimer(false);
                        command.Cancel(operation.Unit);
                        // Cancel ends the whole run, not just this ROM.
                        m_Finished = true;
                        break;
                }
            }
            catch (Exception exception)
            {
                // ResetTimer(false) is how Transform and Cancel end the command timer; the same is
                // done here before the error is reported.
                if (operation.ActiveCommand != null)
                {
                    operation.ActiveCommand.ResetTimer(false);
                }
                operation.ReactToError(exception);
                try
                {
                    // Moves on to a repeat of the ROM if it asks for one; otherwise this throws
                    // the operation's error and the run ends.
                    NextRom();
                }
                catch (Exception)
                {
                    // Any failure while moving on ends the loop; that exception is not rethrown.
                    m_Finished = true;
                }
            }
        }

        private void NextRom()
        {
            // Cleared first so the next Step parses whichever ROM is then current, or ends the run
            // when none is left.
            m_RomParsed = false;
            this.Operation.RomManager.NextRom();
        }

        private static void CheckConnectivity(IExtendedUnit unit)
        {
            // Connected when any device the connector reports matches this unit under
            // RemoteIdentifierComparer; the cast calls the comparer's
            // IEqualityComparer<UnitIdentifier>.Equals.
            foreach (UnitIdentifier identifier in UnitFactory.CreateUnitIdentifierList(unit.Connector.DeviceInfo()))
            {
                if (((System.Collections.Generic.IEqualityComparer<UnitIdentifier>)new UnitIdentifier.RemoteIdentifierComparer()).Equals(identifier, unit.UnitIdentifier))
                {
                    return;
                }
            }
            // Caught by Step, where it goes to ReactToError like any other step failure.
            throw new RemoteDisconnectedException();
        }
    }
}
