namespace Calbelia.Harmony.Web.Driver.Operation
{
    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Represents the firmware upgrade operation for Hub.
    /// </summary>
    public class HubFirmwareUpgrade : OperationBase
    {
        /// <summary>
        /// This constant represents the name of this operation.
        /// </summary>
        public const string ConstantName = "hubfirmwareupgrade";

        /// <summary>
        /// Initializes a new instance of the <see cref="HubFirmwareUpgrade" /> class.
        /// </summary>
        /// <param name="unit">Unit to which this operation will be performed.</param>
        /// <param name="manager">Manager that created this operation.</param>
        public HubFirmwareUpgrade(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantName)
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
                // The message and unit initialization happen only when Status is 1.
                Message = "Hub Firmware upgraded successfully!";
                Unit.FinishInitialization(true, this);
            }

            // This is reported to the manager on both success and failure.
            OperationManager.OperationCompleted(this);
        }
    }
}
