namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>
    /// The endpoint entries that the clients name by endpointConfigurationName: each is a basic
    /// HTTP binding with the largest message sizes, secured by transport when its address is https.
    /// No entry carries an address; the addresses come from discovery.
    /// </summary>
    public static class EndpointConfiguration
    {
        public static Binding Binding(string endpointConfigurationName)
        {
            return Binding(endpointConfigurationName, null);
        }

        public static Binding Binding(string endpointConfigurationName, string remoteAddress)
        {
            bool secure = remoteAddress != null && remoteAddress.StartsWith("https", StringComparison.OrdinalIgnoreCase);
            BasicHttpBinding binding = new BasicHttpBinding(secure ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            binding.Name = endpointConfigurationName;
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;
            return binding;
        }

        public static EndpointAddress Address(string endpointConfigurationName)
        {
            throw new InvalidOperationException("No address is configured for the endpoint '" + endpointConfigurationName + "'; create the client with the address that discovery gives.");
        }
    }
}
