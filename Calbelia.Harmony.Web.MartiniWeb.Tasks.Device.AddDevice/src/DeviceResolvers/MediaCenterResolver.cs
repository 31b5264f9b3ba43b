/*
 * Has no selectable items and no call to ResetToDefaults. Its only rule names no criteria and
 * resolves to DeviceType.ImageServer, despite the class name.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to a ImageServer device type.
    /// </summary>
    public class MediaCenterResolver : DeviceTypeResolver
    {
        protected override void Initialize()
        {
            DisplayKey = "MediaCenterDisplayKey";
            HeaderKey = "ClickNextToContinueHeaderKey";
            HasNoneOption = false;

            m_HeadResolver = new StringResolver<DeviceType>();
            m_HeadResolver
                .ResolveTo(DeviceType.ImageServer)
                .WhenCriteriaMatch();
        }
    }
}
