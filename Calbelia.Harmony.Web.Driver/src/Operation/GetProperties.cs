/*
 * The "getproperties" operation. On completion it tells the unit whether initialization succeeded,
 * then notifies the operation manager. The unit hears success only when Status is Success; any
 * other status is reported as failure.
 */
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class GetProperties : OperationBase
    {
        /// <summary>
        /// Same string that is passed to the base constructor as the operation name.
        /// </summary>
        public const string ConstantName = "getproperties";
        public GetProperties(IExtendedUnit unit, IOperationManager manager)
            : base(unit, manager, "getproperties")
        {
            UIAware = true;
        }
    
        public override void Completed()
        {
            base.Completed();

            if (Status == OperationStatus.Success)
            {
                Message = "The properties were got!";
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
