/*
 * Operation named fwupdatepatch, marked UI-aware. On completion the base sets the final status; a
 * successful run sets a message and finishes unit initialization, and every run is reported to the
 * operation manager.
 */
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// This operation is used to upgrade the remote firmware to a patched version
    /// </summary>
    public class FirmwareUpgradePatch : OperationBase
    {
        public const string ConstantName = "fwupdatepatch";
        public FirmwareUpgradePatch(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantName)
        {
            this.UIAware = true;
        }

        /// <summary>
        /// base.Completed runs first so that Status already reads Success or Failed when it is
        /// tested.
        /// </summary>
        public override void Completed()
        {
            base.Completed();
            if (this.Status == OperationBase.ConstantStatusSuccess)
            {
                this.Message = "Firmware Patch done successfully!";
                this.Unit.FinishInitialization(true, this);
            }
            this.OperationManager.OperationCompleted(this);
        }
    }
}
