namespace Calbelia.Harmony.Web.Driver.Operation
{
    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Post Response.
    /// </summary>
    public class SimplePostResponse : OperationBase
    {
        /// <summary>
        /// This constant represents the name of this operation.
        /// </summary>
        public const string ConstantName = "simplepostresponse";

        /// <summary>
        /// Initializes a new instance of the <see cref="SimplePostResponse" /> class.
        /// </summary>
        /// <param name="unit">Unit to which this operation will be performed.</param>
        /// <param name="manager">Manager that created this operation.</param>
        public SimplePostResponse(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantName)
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
                // A Status of 1 means success; any other status reports completion without
                // finishing the unit's initialization.
                Message = "Post response success!";

                Unit.FinishInitialization(true, this);
            }

            // The manager is told of completion whether or not the operation succeeded.
            OperationManager.OperationCompleted(this);
        }
    }
}
