using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    /// <summary>
    /// Helps the flows that an outside application (Flask) started through the page
    /// ("temp/ExternalInvocation" is "Flask"): where such a flow ends, the views call
    /// TerminateOperation instead of going on to the next view.
    /// </summary>
    public static class FlaskIntegrationHelper
    {
        /// <summary>
        /// Ends the flow the outside application started: the invocation is cleared, so that
        /// DeviceOperationHelper.IsFlaskIntegrationFlow no longer holds.
        /// </summary>
        public static void TerminateOperation()
        {
            GlobalState.SetValue<string>("temp/ExternalInvocation", null);
        }
    }
}
