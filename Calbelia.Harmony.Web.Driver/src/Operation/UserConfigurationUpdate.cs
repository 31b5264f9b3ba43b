/*
 * Runs as a UI-aware operation; on completion with success status it sets a success message and
 * has the unit finish initialization, then reports completion to the operation manager whether or
 * not it succeeded.
 */
using Calbelia.Harmony.Web.Driver.Unit;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// Operation that writes the user's configuration to the remote and, on success, finishes unit
    /// initialization.
    /// </summary>
    public class UserConfigurationUpdate : OperationBase
    {
        public const string ConstantName = "userconfigurationupdate";

        public UserConfigurationUpdate(IExtendedUnit unit, IOperationManager manager)
            : base(unit, manager, ConstantName)
        {
            this.UIAware = true;
        }

        public override void Completed()
        {
            base.Completed();

            if (this.Status == ConstantStatusSuccess)
            {
                this.Message = "Configuration updated successfully!";
                this.Unit.FinishInitialization(true, this);
            }

            // Reached on failure too, and after FinishInitialization on success.
            this.OperationManager.OperationCompleted(this);
        }
    }
}
