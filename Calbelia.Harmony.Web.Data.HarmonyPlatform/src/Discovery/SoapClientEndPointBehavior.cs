/*
 * Endpoint behavior that adds a ClientCookieInspector to the client runtime of each endpoint it is
 * attached to. In doing so it brings the transaction-id headers and the authentication-cookie
 * check to those clients. Apart from that one action, its IEndpointBehavior members do nothing.
 */
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery
{
    public class SoapClientEndPointBehavior : IEndpointBehavior
    {
        #region IEndpointBehavior Members

        public void AddBindingParameters(ServiceEndpoint serviceEndpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint serviceEndpoint, ClientRuntime behavior)
        {
            // A new inspector is created per endpoint. This is cheap because the inspector holds
            // no per-instance state.
            behavior.ClientMessageInspectors.Add(new ClientCookieInspector());
        }

        public void ApplyDispatchBehavior(ServiceEndpoint serviceEndpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint serviceEndpoint)
        {
        }

        #endregion
    }

}
