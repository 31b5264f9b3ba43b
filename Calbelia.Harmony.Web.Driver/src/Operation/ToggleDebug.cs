namespace Calbelia.Harmony.Web.Driver.Operation
{
    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Performs the toggle debug mode operation.
    /// </summary>
    public class ToggleDebug : OperationBase
    {
        /// <summary>
        /// This constant represents the name of this operation.
        /// </summary>
        public const string ConstantName = "toggledebugmode";

        /// <summary>
        /// Initializes a new instance of the <see cref="ToggleDebug" /> class.
        /// </summary>
        /// <param name="unit">Unit to which this operation will be performed.</param>
        /// <param name="manager">Manager that created this operation.</param>
        public ToggleDebug(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantName)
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
                Message = "Toggle done successfully!!!";
                Unit.FinishInitialization(true, this);
            }

            // The manager is always notified, including on failure.
            OperationManager.OperationCompleted(this);
        }
    }
}
