/*
 * Runs the "connectivity" operation. After the base completion, a successful status sets a success
 * message and tells the unit that initialization finished. The operation manager is notified of
 * completion whatever the status.
 */
using System;
using Calbelia.Harmony.Web.Driver.Builder;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Task;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class ConnectivityCheck : OperationBase
    {
        public const String ConstantName = "connectivity";

        public ConnectivityCheck(IExtendedUnit unit, IOperationManager manager)
            : base(unit, manager, ConstantName)
        {
            this.UIAware = true;
        }

        public override void Completed()
        {
            base.Completed();

            if (this.Status == ConstantStatusSuccess)
            {
                this.Message = "Connectivity check successfully!";
                this.Unit.FinishInitialization(true, this);
            }

            this.OperationManager.OperationCompleted(this);
        }
    }
}
