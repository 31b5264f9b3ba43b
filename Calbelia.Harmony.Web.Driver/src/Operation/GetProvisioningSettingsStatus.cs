namespace Calbelia.Harmony.Web.Driver.Operation
{
    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Performs the provision status action.
    /// </summary>
    public class GetProvisioningSettingsStatus : OperationBase
    {
        /// <summary>
        /// This constant represents the name of this operation.
        /// </summary>
        public const string ConstantNameGetProvisionStatus = "getprovisionsettingsstatus";

        /// <summary>
        /// Initializes a new instance of the <see cref="GetProvisioningSettingsStatus" /> class.
        /// </summary>
        /// <param name="unit">Unit to which this operation will be performed.</param>
        /// <param name="manager">Manager that created this operation.</param>
        public GetProvisioningSettingsStatus(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantNameGetProvisionStatus)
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
                Message = "Get Provision Status retrieved successfully!";
                Unit.FinishInitialization(true, this);
            }

            // The manager is always notified, including on failure, so it never waits on this
            // operation.
            OperationManager.OperationCompleted(this);
        }
    }
}
