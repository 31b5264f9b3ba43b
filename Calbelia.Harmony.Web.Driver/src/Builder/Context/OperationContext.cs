using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    /// <summary>
    /// The operation context class
    /// </summary>
    public class OperationContext
    {
        /// <summary>
        /// Architectures listed here use the Hid protocol, and every other architecture uses
        /// Molson.
        /// </summary>
        private static readonly List<int> SupportedLegacyArchitectures;
        
        /// <summary>
        /// Static initializes a new instance of the OperationContext class.
        /// </summary>
        static OperationContext()
        {
            var ids = new List<int>();
            ids.Add((int)Architecture.XSeries);
            ids.Add((int)Architecture.ZigbeeOnMega64);
            ids.Add((int)Architecture.HidMega64Isp);
            SupportedLegacyArchitectures = ids;
        }

        /// <summary>
        /// Initializes a new instance of the OperationContext class.
        /// </summary>
        /// <param name="manager">The dependency manager</param>
        /// <param name="descriptor">The RemoteDescription</param>
        public OperationContext(DependencyManager manager, RemoteDescription descriptor)
        {
            this.DependencyManager = manager;
            this.RemoteDescription = descriptor;
        }

        /// <summary>
        /// Gets DependencyManager
        /// </summary>
        public DependencyManager DependencyManager { get; private set; }
        
        /// <summary>
        /// Gets MagicSection
        /// </summary>
        public MagicSection MagicSection
        {
            // This returns null until a RemoteDescription has been supplied, and throws if the
            // descriptor is null.
            get { return this.RemoteDescription.MagicSection; }
        }
        
        /// <summary>
        /// Gets or sets the packet sequence number
        /// </summary>
        public ISequenceNumber PacketSequenceNumber { get; set; }
        
        /// <summary>
        /// Gets RemoteDescription
        /// </summary>
        public RemoteDescription RemoteDescription { get; private set; }

        /// <summary>
        /// Gets Protocol
        /// </summary>
        public ProtocolType Protocol
        {
            get
            {
                if (!SupportedLegacyArchitectures.Contains(this.RemoteDescription.ArchitectureId))
                {
                    return ProtocolType.Molson;
                }

                return ProtocolType.Hid;
            }
        }
    }
}
