/*
 * Chooses the concrete command builder from the operation context's protocol alone: the HID
 * builder for ProtocolType.Hid, and the Molson builder for every other protocol value, both built
 * from the same element and context.
 */
namespace Calbelia.Harmony.Web.Driver.Builder
{
  using System.Xml.Linq;

  using Context;
  using Hid;
  using Helper;
  using Interfaces;
  using Molson;

  public static class CommandBuilderFactory
  {
    private const string ConstantProtocolAttributeKey = "protocol";
    private const string ConstantProtocolAttributeValueHid = "hid";

    public static ICommandBuilder CreateCommandBuilder(XElement commandBuilderElement, OperationContext context)
    {
      ICommandBuilder result;

      if (context.Protocol == ProtocolType.Hid)
      {
        result = new HidCommandBuilder(commandBuilderElement, context);
      }
      else
      {
        result = new MolsonCommandBuilder(commandBuilderElement, context);
      }

      return result;
    }
  }
}
