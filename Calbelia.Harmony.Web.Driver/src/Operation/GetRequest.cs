namespace Calbelia.Harmony.Web.Driver.Operation
{
    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Performs the get request operation.
    /// </summary>
    public class GetRequest : OperationBase
    {
        /// <summary>
        /// Represents the name of this operation.
        /// </summary>
        public const string ConstantNameGetRequest = "getrequest";

        /// <summary>
        /// Initializes a new instance of the <see cref="GetRequest"/> class.
        /// </summary>
        /// <param name="unit">Associated unit.</param>
        /// <param name="manager">Manager responsible for this operation.</param>
        public GetRequest(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantNameGetRequest)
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
                // The message and initialization apply only when Status is 1.
                Message = "Get Request Completed";
                Unit.FinishInitialization(true, this);
            }

            // The manager is always notified, including on failure.
            OperationManager.OperationCompleted(this);
        }
    }
}
