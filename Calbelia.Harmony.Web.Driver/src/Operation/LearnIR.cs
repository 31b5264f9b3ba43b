/*
 * Runs the "learnir" operation and exposes an Analyzer created in the constructor. Unlike the
 * connectivity and firmware operations, success only sets a message and does not finish the unit's
 * initialization. The manager is notified of completion in every case.
 */
using System;
using Calbelia.Harmony.Web.Driver.Builder;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Parser.Teach;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class LearnIR : OperationBase
    {
        public const String ConstantName = "learnir";

        public IAnalyzer IrdaAnalyzer { get; private set; }

        public LearnIR(IExtendedUnit unit, IOperationManager manager)
            : base(unit, manager, ConstantName)
        {
            this.UIAware = true;
            this.IrdaAnalyzer = new Analyzer();
        }

        public override void Completed()
        {
            base.Completed();

            if (this.Status == ConstantStatusSuccess)
            {
                this.Message = "IR Command learned successfully!";
            }

            this.OperationManager.OperationCompleted(this);
        }

        /// <summary>
        /// Only the first error is kept: it cancels the operation and records the exception, and
        /// later errors are ignored while one is pending.
        /// </summary>
        public override void ReactToError(Exception exception)
        {
            if (this.PendingError == null)
            {
                this.Cancel();
                this.PendingError = exception;
            }
        }
    }
}
