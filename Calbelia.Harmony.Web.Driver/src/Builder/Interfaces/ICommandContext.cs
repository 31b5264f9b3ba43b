/*
 * State shared by the code that builds ROM data. It holds the dependency manager, the magic
 * section, the receive-packet and Molson command writers, and a packet sequence-number source that
 * can be replaced.
 */
using Calbelia.Harmony.Web.Driver.Builder.Context;
using Calbelia.Harmony.Web.Driver.Builder.Molson;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces
{
    public interface ICommandContext
    {
        DependencyManager DependencyManager { get; }

        MagicSection MagicSection { get; }

        ReceivePacketWriter ReceivePacket { get; }

        MolsonCommandWriter MolsonCommand { get; }

        /// <summary>
        /// Sequence number in packet
        /// </summary>
        ISequenceNumber PacketSequenceNumber { get; set; }
    }
}
