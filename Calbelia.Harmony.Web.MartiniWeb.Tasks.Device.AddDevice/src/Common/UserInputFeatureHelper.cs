using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common
{
    /// <summary>
    /// This is a Helper class for User Input feature.
    /// </summary>
    public class UserInputFeatureHelper
    {
        /// <summary>
        /// Publish messenger method
        /// </summary>
        /// <param name="status">status for publish messenger</param>
        public static void PublishMessanger(string status)
        {
            // This notifies subscribers that IR teaching has finished, carrying the given status
            // text.
            Messenger.Publish<TeachIrCompletedMessage>(new TeachIrCompletedMessage()
            {
                Status = status,
            });
        }
    }
}
