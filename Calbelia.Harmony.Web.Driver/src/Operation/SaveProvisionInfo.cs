namespace Calbelia.Harmony.Web.Driver.Operation
{
    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Performs the save provision info operation.
    /// </summary>
    public class SaveProvisionInfo : OperationBase
    {
        /// <summary>
        /// Represents the name of this operation.
        /// </summary>
        public const string ConstantNameSaveProvisionInfo = "saveprovisioninfo";

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveProvisionInfo"/> class.
        /// </summary>
        /// <param name="unit">Associated unit.</param>
        /// <param name="manager">Manager responsible for this operation.</param>
        public SaveProvisionInfo(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantNameSaveProvisionInfo)
        {
            UIAware = true;
        }

        /// <summary>
        /// Called when this operation is completed to do any after operation processing.
        /// </summary>
        public override void Completed()
        {
            // do the parent first
            base.Completed();

            if (Status == 1)
            {
                // The success message and unit initialization apply only when Status is 1.
                Message = "Save Provision Info Completed";
                Unit.FinishInitialization(true, this);
            }

            // The manager is always notified, including on failure.
            OperationManager.OperationCompleted(this);
        }
    }
}
