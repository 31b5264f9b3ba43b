/*
 * Runs the "firmwareupgrade" operation. On success it sets a message and tells the unit that
 * initialization finished. After the base completion handling, the manager is notified whatever
 * the outcome.
 */
using Calbelia.Harmony.Web.Driver.Builder;
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class FirmwareUpgrade : OperationBase
    {
        public const string ConstantName = "firmwareupgrade";

        public FirmwareUpgrade(IExtendedUnit unit, IOperationManager manager)
            : base(unit, manager, ConstantName)
        {
            this.UIAware = true;
        }

        public override void Completed()
        {
            base.Completed();

            if (this.Status == ConstantStatusSuccess)
            {
                this.Message = "Firmware upgraded successfully!";
                this.Unit.FinishInitialization(true, this);
            }

            this.OperationManager.OperationCompleted(this);
        }
    }
}
