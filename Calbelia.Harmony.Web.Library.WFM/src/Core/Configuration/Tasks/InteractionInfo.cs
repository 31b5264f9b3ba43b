/*
 * Reads one interaction definition from an XML element into an object that says how navigation
 * leaves the current view (the From action), where it goes (the To target), which condition
 * triggers it and an optional layer offset. Deserialize checks the required parts in a fixed order
 * (From, To, Condition, Name) and throws a plain Exception at the first one that is missing.
 * CreateDefault builds an interaction straight from a TaskInfo without any XML. The two nested
 * enums hold the From actions and the kinds of To target that the task code branches on.
 */
using System;
using System.Linq;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Outcome;
using System.Windows;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Tasks
{
    public class InteractionInfo
    {
        /// <summary>
        /// These XNames have no namespace and match case-sensitively, so the element must be "From"
        /// while its attribute must be "action".
        /// </summary>
        private static readonly XName nsName = "Name";

        private static readonly XName nsLayerOffset = "LayerOffset";
        private static readonly XName nsX = "X";
        private static readonly XName nsY = "Y";

        private static readonly XName nsFrom = "From";
        private static readonly XName nsAction = "action";

        private static readonly XName nsTo = "To";
        private static readonly XName nsLocation = "location";
        private static readonly XName nsLayer = "layer"; 
        private static readonly XName nsViewType = "viewtype";
        private static readonly XName nsInAnimation = "in_animation";
        private static readonly XName nsOutAnimation = "out_animation";
        private static readonly XName nsTimer = "timer";
        private static readonly XName nsEndToTask = "end_task";

        /// <summary>
        /// The condition is read as an attribute of the interaction node itself, not from a child
        /// element.
        /// </summary>
        private static readonly XName nsExternalCondition = "Condition";

        public Condition Condition { get; set; }
        public InteractionVisibility FromAction { get; set; }
        public ToTask To { get; set; }
        /// <summary>
        /// Stays null when the XML has no LayerOffset element.
        /// </summary>
        public Point? LayerOffset { get; set; }
        public string ToInAnimation { get; set; }
        public string CurrentOutAnimation { get; set; }

        #region Factory
        /// <summary>
        /// Uses the first view group as the condition, Substitute as the From action and the task's
        /// start view as the target. FirstOrDefault leaves Condition null when ViewGroups is empty.
        /// </summary>
        public static InteractionInfo CreateDefault(TaskInfo taskInfo)
        {
            return new InteractionInfo()
            {
                Condition = taskInfo.ViewGroups.FirstOrDefault(),
                FromAction = InteractionVisibility.Substitute,
                To = new ToTask(taskInfo.StartView)
            };
        }

        public static InteractionInfo Deserialize(XElement interactionNode)
        {
            InteractionInfo interaction = new InteractionInfo();

            // From
            XElement fromNode = interactionNode.Element(nsFrom);

            if (fromNode == null)
            {
                throw new Exception("Could not find From element for interaction");
            }

            InteractionVisibility visibility;
            // Enum.TryParse is case-sensitive here, so "Overlay" parses and "overlay" does not. It
            // also accepts numeric text: "3" gives Terminate.
            if(!Enum.TryParse<InteractionVisibility>(fromNode.Attribute(nsAction).Value, out visibility))
            {
                throw new Exception("From action is not suppported. Check your manifest file for the following action name: '" + fromNode.Attribute(nsAction).Value + "'");
            }

            interaction.FromAction = visibility;

            // To
            XElement toNode = interactionNode.Element(nsTo);

            if (toNode == null)
            {
                throw new Exception("Could not find To element for interaction");
            }

            // To is parsed before the Condition and Name checks, so the exceptions below can
            // include the target in their messages.
            interaction.To = ToTask.Deserialize(toNode);

            // Condition
            XAttribute xConditionAttribute = interactionNode.Attribute(nsExternalCondition);

            if (xConditionAttribute == null)
            {
                throw new Exception("Could not find Condition element for interaction: " + interaction.To);
            }

            // The attribute text is turned into a Condition object by Condition.GetConditionFor.
            interaction.Condition = Condition.GetConditionFor(xConditionAttribute.Value);

            // Name
            XAttribute xConditionNameAttribute = interactionNode.Attribute(nsName);

            // The Name attribute must be present, or deserialization fails.
            if (xConditionNameAttribute == null)
            {
                throw new Exception("Could not find Name element for interaction: " + interaction.To);
            }
            

            XElement layerOffsetNode = interactionNode.Element(nsLayerOffset);
            if (layerOffsetNode != null)
            {
                XElement xXnode = layerOffsetNode.Element(nsX);
                XElement xYnode = layerOffsetNode.Element(nsY);

                if(xXnode == null || xYnode == null)
                {
                    throw new Exception("LayerOffset is specified, but X or Y value is missing");
                }

                // double.Parse uses the current culture, so "1.5" fails where the decimal
                // separator is a comma. Example: X "10" and Y "20" give Point(10, 20).
                interaction.LayerOffset = new Point(double.Parse(xXnode.Value), double.Parse(xYnode.Value));
            }

            return interaction;
        }
        #endregion

        #region InteractionVisibility enum
        /// <summary>
        /// Task sends Terminate to ViewManager.TerminateLayer. Every other value is passed to
        /// ActivateView as the visibility.
        /// </summary>
        public enum InteractionVisibility
        {
            Overlay,
            Substitute,
            Pop,
            Terminate
        }

        #endregion

        #region ToTypes
        /// <summary>
        /// Task.ResolveIfEndTask compares a target's ToTypes against EndTask to decide whether a
        /// navigation ends the task.
        /// </summary>
        public enum ToTypes
        {
            EndTask,
            Location
        }
        #endregion
    }
}
