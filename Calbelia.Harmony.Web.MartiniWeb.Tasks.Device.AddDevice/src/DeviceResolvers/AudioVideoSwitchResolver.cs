/*
 * Sets up the audio/video switch choice: it sets display and header keys, turns off the none
 * option, and builds a one-rule head resolver.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    public class AudioVideoSwitchResolver : DeviceTypeResolver
    {
        protected override void Initialize()
        {
            DisplayKey = "AudioVideoSwitchDisplayKey";
            HeaderKey = "ClickNextToContinueHeaderKey";
            HasNoneOption = false;

            m_HeadResolver = new StringResolver<DeviceType>();
            // The target is DeviceType.Switch, and no criterion strings are passed, so this rule
            // does not depend on which items were picked.
            m_HeadResolver.ResolveTo(DeviceType.Switch).WhenCriteriaMatch();
        }
    }
}
