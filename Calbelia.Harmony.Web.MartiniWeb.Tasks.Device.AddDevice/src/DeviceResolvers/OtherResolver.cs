/*
 * Defines no selectable items, only display keys and a single rule, given no criteria, that
 * resolves to DeviceType.Other. OthersResolver builds the same rule under a different display key.
 * This class also declares a public None string.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to an Other.
    /// </summary>
    public class OtherResolver : DeviceTypeResolver
    {
        public static readonly string None = "none";

        protected override void Initialize()
        {
            DisplayKey = "OtherDisplayKey";
            HeaderKey = "ClickNextToContinueHeaderKey";
            HasNoneOption = false;

            m_HeadResolver = new StringResolver<DeviceType>();
            m_HeadResolver
                .ResolveTo(DeviceType.Other)
                .WhenCriteriaMatch();
        }
    }
}
