/*
 * Base for builders that turn one command template element into a collection of command elements.
 * The constructor wraps the template and the shared operation context in a per-command context and
 * resets the sequence number's Done count. Commands then checks the optional condition attribute
 * and, only when it holds, runs the subclass Parse and returns what the context's command writer
 * collected.
 */
namespace Calbelia.Harmony.Web.Driver.Builder
{
  using System.Xml.Linq;

  using Context;
  using Interfaces;

  public abstract class CommandBuilder : ICommandBuilder
  {
    protected const string ConstantSendPacketParser    = "sendpacketsparser";
    protected const string ConstantReceivePacketParser = "receivepacketsparser";
    protected const string ConstantCondition           = "condition";

    protected XElement CommandTemplate
    {
      get; 
      set;
    }

    protected ICommandContext CommandContext
    {
      get;
      set;
    }

    protected DependencyManager DependencyResolver
    {
      get
      {
        return this.CommandContext.DependencyManager;
      }
    }

    protected CommandBuilder(XElement element, OperationContext context)
    {
      this.CommandTemplate  = element;
      this.CommandContext   = new Context.CommandContext(element, context);
      // The sequence number comes from the operation context and may be null, so it is reset only
      // when one exists.
      if (this.CommandContext.PacketSequenceNumber != null)
      {
        this.CommandContext.PacketSequenceNumber.Done = 0;
      }
    }

    public void CheckUnresolvedDependencies()
    {
      var unresolvedDependencies = new System.Collections.ObjectModel.Collection<string>();
      // Unresolved names are collected into the list before the check is called, and external
      // dependencies are resolved on the template only after that check.
      this.DependencyResolver.FindUnresolvedDependencies(unresolvedDependencies, this.CommandTemplate);
      this.DependencyResolver.CheckUnresolvedDependencies(unresolvedDependencies);
      this.DependencyResolver.ResolveExternalDependencies(this.CommandTemplate);
    }

    public System.Collections.ObjectModel.Collection<XElement> Commands()
    {
      if (this.DoParsing())
      {
        this.Parse();
        return this.CommandContext.MolsonCommand.Commands;
      }
      // When the condition is false, Parse never runs and a new empty collection is returned.
      return new System.Collections.ObjectModel.Collection<XElement>();
    }

    protected abstract void Parse();

    protected bool DoParsing()
    {
      var result = true;
      var isCondition = this.CommandTemplate.Attribute(ConstantCondition);
      if (isCondition != null)
      {
        result = Helper.BoolExpression.IsTrue(isCondition.Value);
      }

      return result;
    }
  }
}
