/*
 * Operation named eraserffirmware, marked UI-aware. Completion lets the base decide the status,
 * sets a message and finishes unit initialization only on success, and always notifies the
 * manager.
 */
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// This operation is used to erase the RF firmware
    /// </summary>
    public class EraseRFFirmware : OperationBase
    {
        public const string ConstantName = "eraserffirmware";
        public EraseRFFirmware(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantName)
        {
            this.UIAware = true;
        }

        /// <summary>
        /// The status test relies on base.Completed having already moved the status out of Init.
        /// </summary>
        public override void Completed()
        {
            base.Completed();
            if (this.Status == OperationBase.ConstantStatusSuccess)
            {
                this.Message = "RF firmware erased successfully";
                this.Unit.FinishInitialization(true, this);
            }
            this.OperationManager.OperationCompleted(this);
        }
    }
}
