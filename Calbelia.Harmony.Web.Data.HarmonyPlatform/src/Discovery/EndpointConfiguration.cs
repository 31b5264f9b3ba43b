namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;

    /// <summary>
    /// The endpoint entries that the clients name by endpointConfigurationName: each is a basic
    /// HTTP binding with the largest message sizes, secured by transport when its address is https.
    /// Only the image store's entries carry an address (its public SOAP endpoint); the platform's
    /// addresses come from discovery.
    /// </summary>
    public static class EndpointConfiguration
    {
        private const string AmazonS3Address = "https://s3.amazonaws.com/soap";

        public static Binding Binding(string endpointConfigurationName)
        {
            return Binding(endpointConfigurationName, DefaultAddress(endpointConfigurationName));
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

        /// <summary>
        /// The endpoint a client made without arguments starts from: the entry's binding and
        /// address. An entry without an address leaves it empty, for the caller to set before the
        /// first call.
        /// </summary>
        public static ServiceEndpoint Endpoint(Type contract, string endpointConfigurationName)
        {
            string address = DefaultAddress(endpointConfigurationName);
            return new ServiceEndpoint(ContractDescription.GetContract(contract), Binding(endpointConfigurationName, address),
                address == null ? null : new EndpointAddress(address));
        }

        public static EndpointAddress Address(string endpointConfigurationName)
        {
            string address = DefaultAddress(endpointConfigurationName);
            if (address != null)
            {
                return new EndpointAddress(address);
            }
            throw new InvalidOperationException("No address is configured for the endpoint '" + endpointConfigurationName + "'; create the client with the address that discovery gives.");
        }

        private static string DefaultAddress(string endpointConfigurationName)
        {
            switch (endpointConfigurationName)
            {
                case "AmazonS3":
                case "BasicHttpBinding_AmazonS3_1":
                    return AmazonS3Address;
                default:
                    return null;
            }
        }
    }
}
