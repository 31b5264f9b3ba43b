/*
 * The "setproperties" operation. On completion it reports success or failure of initialization to
 * the unit according to whether Status is Success. It then notifies the operation manager that it
 * has finished.
 */
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class SetProperties : OperationBase
    {
        /// <summary>
        /// Same string that is passed to the base constructor as the operation name.
        /// </summary>
        public const string ConstantName = "setproperties";
        public SetProperties(IExtendedUnit unit, IOperationManager manager)
            : base(unit, manager, "setproperties")
        {
            UIAware = true;
        }

        public override void Completed()
        {
            base.Completed();

            if (Status == OperationStatus.Success)
            {
                Message = "The properties were set!";
                this.Unit.FinishInitialization(true, this);
            }
            else
            {
                this.Unit.FinishInitialization(false, this);
            }

            //send Operation really finish event
            this.OperationManager.OperationCompleted(this);
        }
    }
}
