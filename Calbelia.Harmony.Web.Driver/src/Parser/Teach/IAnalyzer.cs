/*
 * Collects byte packets and reports IR data as a string, along with a packet count.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Parser.Teach
{
    public interface IAnalyzer
    {
        void AddPackets(ICollection<byte[]> packets);
        string IRData();
        int PacketCount();
    }
}
