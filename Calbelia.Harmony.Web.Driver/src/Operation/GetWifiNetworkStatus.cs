namespace Calbelia.Harmony.Web.Driver.Operation
{
    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Performs the get Wi-Fi network status operation.
    /// </summary>
    public class GetWifiNetworkStatus : OperationBase
    {
        /// <summary>
        /// This constant represents the name of this operation.
        /// </summary>
        public const string ConstantName = "getwifinetworkstatus";

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWifiNetworkStatus" /> class.
        /// </summary>
        /// <param name="unit">Unit to which this operation will be performed.</param>
        /// <param name="manager">Manager that created this operation.</param>
        public GetWifiNetworkStatus(IExtendedUnit unit, IOperationManager manager) : base(unit, manager, ConstantName)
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
                Message = "WiFi network status retrived successfully!";
                Unit.FinishInitialization(true, this);
            }

            // The manager is always notified, including on failure, so it is never left waiting on
            // this operation.
            OperationManager.OperationCompleted(this);
        }
    }
}
