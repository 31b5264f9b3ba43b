/*
 * A UI-aware operation whose name is supplied by the caller. On completion it runs the base
 * completion and sets a success message only when Status is Success. It then reports itself to the
 * operation manager.
 */
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Builder;
namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class ArbitraryOperation : OperationBase
    {
        public ArbitraryOperation(IExtendedUnit unit, IOperationManager manager, string name)
            : base(unit, manager, name)
        {
            UIAware = true;
        }
    
        public override void Completed()
        {
            base.Completed();

            if (Status == OperationStatus.Success)
            {
                Message = "Test successfully!";
            }

            //send Operation really finish event
            this.OperationManager.OperationCompleted(this);
        }
    }
}
