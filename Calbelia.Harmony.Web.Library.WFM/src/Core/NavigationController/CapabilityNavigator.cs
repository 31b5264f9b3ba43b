using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.WFM.Core.NavigationController
{
    /// <summary>
    /// A navigator whose overrides apply to products with one capability; the subclass decides in
    /// CanHandle how the capability is checked.
    /// </summary>
    public abstract class CapabilityNavigator : NavigationChainOfResponsibility
    {
        protected SupportedCapability m_supportedCapability;

        protected CapabilityNavigator(SupportedCapability supportedCapability)
        {
            m_supportedCapability = supportedCapability;
        }
    }
}
