namespace Calbelia.Harmony.Web.Driver.Operation
{
    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Performs the sync action using the specified settings.
    /// </summary>
    public class SyncRemote : OperationBase
    {
        /// <summary>
        /// This constant represents the name of this operation.
        /// </summary>
        public const string ConstantName = "syncremote";

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncRemote" /> class.
        /// </summary>
        /// <param name="unit">Unit to which this operation will be performed.</param>
        /// <param name="manager">Manager that created this operation.</param>
        public SyncRemote(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantName)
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
                Message = "Sync completed successfully";
                Unit.FinishInitialization(true, this);
            }

            // The manager is always notified, including on failure.
            OperationManager.OperationCompleted(this);
        }
    }
}
