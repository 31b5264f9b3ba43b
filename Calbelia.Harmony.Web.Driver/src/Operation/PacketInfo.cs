/*
 * Records a packet's index, position and length; an index of -1 marks the last packet, and only
 * the index can change after construction.
 */
namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class PacketInfo
    {
        public const int ConstantLastPacketIndex = -1;
        public int Index { get; set; }
        public int Position { get; private set; }
        public int Length { get; private set; }

        public bool IsLastPacketIndex()
        {
            return Index == ConstantLastPacketIndex;
        }

        public PacketInfo(int index, int position, int length)
        {
            Index = index;
            Position = position;
            Length = length;
        }
    }
}
