using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation {

    /// <summary>
    /// Operation that identifies the remote and finishes the initialization of its unit.
    /// </summary>
    public class IdentifyRemote : OperationBase {
        /// <summary>
        /// Constant Name
        /// </summary>
        public new const string ConstantName = "identifyremote";

        /// <summary>
        /// Constructs a new instance of IdentifyRemote
        /// </summary>
        /// <param name="unit">the unit corresponding to this operation</param>
        /// <param name="manager">an instance of IOperationManager</param>
        public IdentifyRemote(IExtendedUnit unit, IOperationManager manager) :
            base(unit, manager, ConstantName) {
            UIAware = false;// no UI involved                                    
        }

        /// <summary>
        /// On Complete Notification
        /// </summary>
        public override void Completed() {
            base.Completed();

            if (Status == 1) {
                Message = "The Harmony Remote was identified!";

                // The unit is told the outcome either way, so it can finish initializing after a
                // failed identification too.
                Unit.FinishInitialization(true, this);
            } else {
                Unit.FinishInitialization(false, this);
            }

            // Runs after the unit is notified, so the manager sees a unit whose initialization has
            // already finished.
            OperationManager.OperationCompleted(this);
        }
    }
}
