using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages
{
    /// <summary>
    /// Asks the favorite channel controls to show the favorites of the device with that id.
    /// </summary>
    public class GetFavoriteChannelsRequest : MessageBase
    {
        public long DeviceId { get; private set; }

        public GetFavoriteChannelsRequest(long deviceId)
        {
            DeviceId = deviceId;
        }
    }
}
