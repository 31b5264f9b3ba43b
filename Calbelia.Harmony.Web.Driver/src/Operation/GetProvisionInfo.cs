namespace Calbelia.Harmony.Web.Driver.Operation
{
    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Performs the get provision info operation.
    /// </summary>
    public class GetProvisionInfo : OperationBase
    {
        /// <summary>
        /// Represents the name of this operation.
        /// </summary>
        public const string ConstantNameGetProvisionInfo = "getprovisioninfo";

        /// <summary>
        /// Initializes a new instance of the <see cref="GetProvisionInfo"/> class.
        /// </summary>
        /// <param name="unit">Associated unit.</param>
        /// <param name="manager">Manager responsible for this operation.</param>
        public GetProvisionInfo(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantNameGetProvisionInfo)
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
                Message = "Get Provision Info Completed";
                Unit.FinishInitialization(true, this);
            }

            // The manager is always notified, including on failure.
            OperationManager.OperationCompleted(this);
        }
    }
}
