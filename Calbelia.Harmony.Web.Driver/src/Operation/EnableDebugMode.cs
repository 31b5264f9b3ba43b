/*
 * Operation named enabledebugmode that is marked UI-aware. On completion it lets the base settle
 * the status, and only on success sets a message and finishes unit initialization. It always
 * reports to the operation manager.
 */
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// This operation is used to enable debug mode for the remote
    /// </summary>
    public class EnableDebugMode : OperationBase
    {
        public const string ConstantName = "enabledebugmode";
        public EnableDebugMode(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantName)
        {
            this.UIAware = true;
        }

        /// <summary>
        /// base.Completed must run first because it turns an Init status into Success or Failed.
        /// OperationCompleted is called whatever the outcome.
        /// </summary>
        public override void Completed()
        {
            base.Completed();
            if (this.Status == OperationBase.ConstantStatusSuccess)
            {
                this.Message = "Debug mode has been enabled successfully!";
                this.Unit.FinishInitialization(true, this);
            }
            this.OperationManager.OperationCompleted(this);
        }
    }
}
