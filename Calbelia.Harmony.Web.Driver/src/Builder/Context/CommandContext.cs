/*
 * Bundles the per-command state a builder works with. The dependency manager, magic section and
 * packet sequence number are taken over from the operation context, while a new receive packet
 * writer and command writer are created for each command. Every member is reachable only through
 * the explicit ICommandContext implementation, so callers must hold the object as that interface.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
  using System.Xml.Linq;

  using Driver.Builder.Interfaces;
  using Calbelia.Harmony.Web.Driver.Builder.Molson;

  public sealed class CommandContext : ICommandContext
  {
    private DependencyManager              m_DependencyManager;
    private MagicSection                   m_MagicSection;
    private ReceivePacketWriter            m_ReceivePacketWriter;
    private MolsonCommandWriter            m_MolsonCommandWriter;
    private ISequenceNumber                m_SequenceNumber;

    DependencyManager ICommandContext.DependencyManager
    {
      get
      {
        return this.m_DependencyManager;
      }
    }

    MagicSection ICommandContext.MagicSection
    {
      get
      {
        return this.m_MagicSection;
      }
    }

    ReceivePacketWriter ICommandContext.ReceivePacket
    {
      get
      {
        return this.m_ReceivePacketWriter;
      }
    }

    MolsonCommandWriter ICommandContext.MolsonCommand
    {
      get
      {
        return this.m_MolsonCommandWriter;
      }
    }

    ISequenceNumber ICommandContext.PacketSequenceNumber
    {
      get
      {
        return this.m_SequenceNumber;
      }
      // Setting this replaces only this context's reference; the operation context keeps its own
      // sequence number.
      set
      {
        this.m_SequenceNumber = value;
      }
    }

    /// <summary>
    /// Initializes a new instance of the CommandContext class.
    /// </summary>
    public CommandContext(XElement element, OperationContext context)
    {
      this.m_DependencyManager  = context.DependencyManager;
      this.m_MagicSection       = context.MagicSection;
      this.m_SequenceNumber     = context.PacketSequenceNumber;
      this.m_ReceivePacketWriter = new ReceivePacketWriter();
      // The command writer shares the dependency manager and is then given the protocol and the
      // receive writer created just above, so that writer must exist first.
      this.m_MolsonCommandWriter = new Molson.MolsonCommandWriter(element, this.m_DependencyManager);
      this.m_MolsonCommandWriter.Protocol = context.Protocol;
      this.m_MolsonCommandWriter.ReceivePacket = this.m_ReceivePacketWriter;
    }
  }
}
