/*
 * Operation named factoryreset, marked UI-aware. After the base settles the status, success sets a
 * message and finishes unit initialization. The operation manager is notified in every case.
 */
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// This operation is used to Factory Reset the remote
    /// </summary>
    public class FactoryReset : OperationBase
    {
        public const string ConstantName = "factoryreset";
        public FactoryReset(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantName)
        {
            this.UIAware = true;
        }

        /// <summary>
        /// Failed or canceled runs skip the message and initialization but still reach
        /// OperationCompleted.
        /// </summary>
        public override void Completed()
        {
            base.Completed();
            if (this.Status == OperationBase.ConstantStatusSuccess)
            {
                this.Message = "Factory Reset successfully done!";
                this.Unit.FinishInitialization(true, this);
            }
            this.OperationManager.OperationCompleted(this);
        }
    }
}
