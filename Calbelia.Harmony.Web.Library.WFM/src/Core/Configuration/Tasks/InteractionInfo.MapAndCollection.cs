using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Tasks
{
    /// <summary>
    /// Groups a task's interactions by the view they start from; each view maps to a collection
    /// keyed by condition, so a lookup is view first, then condition.
    /// </summary>
    public class InteractionInfoMap
    {
        private Dictionary<string, InteractionInfoCollection> m_interactionInfoMap = new Dictionary<string, InteractionInfoCollection>();

        /// <summary>
        /// Returns null rather than throwing when no interaction starts from the given view, so
        /// callers must check for null.
        /// </summary>
        public InteractionInfoCollection this[string interactionFrom]
        {
            get
            {
                InteractionInfoCollection interactionInfoCol;
                m_interactionInfoMap.TryGetValue(interactionFrom, out interactionInfoCol);
                return interactionInfoCol;
            }
            // Setting a view that already has a collection replaces that whole collection; it does
            // not merge the two.
            set { m_interactionInfoMap[interactionFrom] = value; }
        }

        /// <summary>
        /// Creates the per-view collection on first use; a later interaction with the same From and
        /// Condition replaces the earlier one.
        /// </summary>
        public virtual void Add(InteractionInfo interactionInfo)
        {
            InteractionInfoCollection interactionInfoCol = this[interactionInfo.From];
            if (interactionInfoCol == null)
            {
                interactionInfoCol = new InteractionInfoCollection();
                this[interactionInfo.From] = interactionInfoCol;
            }
            interactionInfoCol.Add(interactionInfo);
        }

        public void Add(InteractionInfoCollection interactionInfoCol)
        {
            foreach (InteractionInfo item in interactionInfoCol)
            {
                Add(item);
            }
        }

        public int Count
        {
            get { return m_interactionInfoMap.Count; }
        }

        /// <summary>
        /// Enumerates the per-view collections, not single interactions, so each item is an
        /// InteractionInfoCollection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_interactionInfoMap.Values.GetEnumerator();
        }

    }

    /// <summary>
    /// One navigation rule read from an interaction element: which view it leaves, under which
    /// condition, where it goes and how the layers change.
    /// </summary>
    public class InteractionInfo
    {
        private const string AttributeToInAnimation = "toInAnimation";

        private const string AttributeCurrentOutAnimation = "currentOutAnimation";

        private const string AttributeTo = "to";

        private const string AttributeCondition = "condition";

        private const string AttributeFromAction = "fromAction";

        private const string AttributeLayerOffset = "layerOffset";

        /// <summary>
        /// The interaction Visibility
        /// </summary>
        public enum InteractionVisibility
        {
            Animate,

            Collapse,

            Overlap,

            Substitute,

            Terminate,

            Overlay,

            /// <summary>
            /// This value is intended to be used internally by the WFM framework.
            /// One use case is to handle navigation from an EndTask in a single
            /// task context.
            /// </summary>
            TerminateSubstitute
        }

        /// <summary>
        /// This enum captures the different types of Layer transitions that we support
        /// </summary>
        public enum ToTypes
        {
            /// <summary>
            /// Navigate to another view within the same task.
            /// </summary>
            View,

            /// <summary>
            /// Navigate to another task
            /// </summary>
            Task,

            /// <summary>
            /// Terminate the task context started by a previous Task transition
            /// </summary>
            EndTask,

            /// <summary>
            /// This value is intended to be used internally by the WFM framework.
            /// One use case is to handle navigation from an overlay state.
            /// </summary>
            Return,

            /// <summary>
            /// Navigate to another task and specify that it's a single task layered transition 
            /// irrespective of subsequent transitions within the same task
            /// </summary>
            SingleTask,

            /// <summary>
            /// Navigate to another task and specify that it's a single task layered transition, it will be popup within current Task
            /// throughout this Task's lifetime
            /// </summary>
            ReturnWithinTask,

            /// <summary>
            /// Navigate to a view of the current task ("Redirect:task;view"), keeping the place
            /// navigated from for a return.
            /// </summary>
            Redirect
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        public InteractionInfo()
        {

        }

        /// <summary>
        /// The second constructor for Interactioninfo, which takes in from(viewname) and the config node 
        /// </summary>
        /// <param name="from">From the view whose name is given.</param>
        /// <param name="nodeInfo">Config node which contains all the view interactions as child.</param>
        public InteractionInfo(string from, XElement nodeInfo)
        {
            From = from;
            LoadAttributes(nodeInfo);
        }


        /// <summary>
        /// Order matters: FromAction is read before "to", because a missing "to" is only allowed
        /// when FromAction is Terminate.
        /// </summary>
        private void LoadAttributes(XElement configNode)
        {
            // Attribute: layeroffset
            XAttribute attributeLayerOffset = configNode.Attribute(AttributeLayerOffset);
            if (attributeLayerOffset != null && attributeLayerOffset.Value.Trim().Length > 0)
            {
                string layerOffset = attributeLayerOffset.Value;
                try
                {
                    // Expects "x,y" as two integers, e.g. "10,20" gives Point(10,20); any other
                    // count of parts or a parse failure falls back to (0,0) without error.
                    string[] offset = layerOffset.Split(',');
                    if (offset.Length == 2)
                    {
                        LayerOffset = new Point(int.Parse(offset[0]), int.Parse(offset[1]));
                    }
                    else
                    {
                        LayerOffset = new Point(0, 0);
                    }
                }
                catch
                {
                    LayerOffset = new Point(0, 0);
                }
            }
            else
            {
                LayerOffset = new Point(0, 0);
            }

            // Attribute: fromaction
            XAttribute attributeFromAction = configNode.Attribute(AttributeFromAction);
            if (attributeFromAction != null && attributeFromAction.Value.Trim().Length > 0)
            {
                try
                {
                    // Parsing ignores case, so "substitute" and "Substitute" both match; an
                    // unknown name falls back to Overlap instead of failing.
                    FromAction = (InteractionVisibility)Enum.Parse(typeof(InteractionVisibility), attributeFromAction.Value, true);
                }
                catch
                {
                    FromAction = InteractionVisibility.Overlap;
                }
            }
            else
            {
                FromAction = InteractionVisibility.Overlap;
            }

            // Attribute: to
            XAttribute attributeTo = configNode.Attribute(AttributeTo);
            if (attributeTo != null && attributeTo.Value.Trim().Length > 0)
            {
                // A ToTask throws if the text before ':' is not an exact ToTypes name, and that
                // error is not caught here.
                To = new ToTask(attributeTo.Value);
            }
            else if (FromAction != InteractionVisibility.Terminate)
            {
                // With Terminate and no "to", To stays null, and IsNavigating then reports false.
                throw new ArgumentException("Invalid attribute :to " + configNode.Name);
            }

            // Attribute: condition
            XAttribute attributeCondition = configNode.Attribute(AttributeCondition);
            if (attributeCondition != null && attributeCondition.Value.Trim().Length > 0)
            {
                Condition = attributeCondition.Value;
            }
            else
            {
                // Condition is required because it is the key inside InteractionInfoCollection.
                throw new ArgumentException("Invalid attribute :condition" + configNode.Name);
            }

            // Attribute: toInAnimation
            XAttribute attributeToInAnimation = configNode.Attribute(AttributeToInAnimation);
            if (attributeToInAnimation != null && attributeToInAnimation.Value.Trim().Length > 0)
            {
                ToInAnimation = attributeToInAnimation.Value;
            }

            // Attribute: currentOutAnimation
            XAttribute attributeCurrentOutAnimation = configNode.Attribute(AttributeCurrentOutAnimation);
            if (attributeCurrentOutAnimation != null && attributeCurrentOutAnimation.Value.Trim().Length > 0)
            {
                CurrentOutAnimation = attributeCurrentOutAnimation.Value;
            }
        }

        /// <summary>
        /// Left null when the attribute is absent; TaskInfo fills both animations from the task
        /// defaults after construction.
        /// </summary>
        public String ToInAnimation { get; set; }
        public String CurrentOutAnimation { get; set; }
        public String From { get; set; }
        public ToTask To { get; set; }
        public String Condition { get; set; }
        public InteractionVisibility FromAction { get; set; }

        private Point m_LaterOffset;
        public Point LayerOffset
        {
            get
            {
                return m_LaterOffset;
            }

            set
            {
                m_LaterOffset = value;
            }
        }

        public bool IsNavigating
        {
            get
            {                
                if (To == null)
                {
                    return false;
                }
                // Only an EndTask with no target counts as not navigating; for example "EndTask:"
                // is false and "EndTask:Home" is true.
                return !String.IsNullOrEmpty(To.ToLocation) || To.ToTypes != ToTypes.EndTask;
            }
        }

        /// <summary>
        /// Builds the rule that substitutes the task's start view, e.g. StartView "Main" gives To
        /// "View:Main", using the task's default animations.
        /// </summary>
        public static InteractionInfo CreateDefault(TaskInfo taskInfo)
        {
            InteractionInfo def = new InteractionInfo();
            def.CurrentOutAnimation = taskInfo.DefaultCurrentOutAnimation;
            def.ToInAnimation = taskInfo.DefaultToInAnimation;
            def.To = new ToTask("View:" + taskInfo.StartView);
            def.FromAction = InteractionVisibility.Substitute;
            return def;
        }

    }

    /// <summary>
    /// Target of an interaction, written as "Type:Location", e.g. "Task:Orders;Detail".
    /// </summary>
    public class ToTask
    {
        public ToTask(string toTask)
            : base()
        {
            // Only the first two ':' parts are used, so anything after a second ':' in the
            // location is dropped.
            string[] parts = toTask.Split(':');
            // Case-sensitive parse: "view" throws while "View" works, unlike the case-insensitive
            // fromAction parse.
            ToTypes = (InteractionInfo.ToTypes)Enum.Parse(typeof(InteractionInfo.ToTypes), parts[0], false);
            if (parts.Length >= 2)
                ToLocation = parts[1];
            else
                ToLocation = "";
        }

        public InteractionInfo.ToTypes ToTypes { get; private set; }

        public string ToLocation { get; private set; }

        /// <summary>
        /// This method is used to return a viewname in a task scenario.
        /// </summary>
        public string ViewName
        {
            get
            {
                string taskName = null, viewName = null;

                // View and Return targets hold a view name directly; every other type holds
                // "task;view" and is split by ParseToTask.
                if (ToTypes == InteractionInfo.ToTypes.View || ToTypes == InteractionInfo.ToTypes.Return)
                {
                    viewName = ToLocation;
                }
                else
                {
                    // Throws ArgumentNullException when the location is empty, e.g. "EndTask" with
                    // no ':'.
                    ParseToTask(ToLocation, out taskName, out viewName);
                }

                return viewName;
            }
        }

        /// <summary>
        /// Parse the To attribute
        /// </summary>
        /// <param name="toLocation">The "To" attribute.</param>
        /// <param name="taskName">Name of the task to load for this layered transition.</param>
        /// <param name="startViewOverride">
        /// The start view name we want to load for this task layered transition.
        /// If this value is empty, the task's default start view will be used.
        /// </param>
        public static void ParseToTask(string toLocation, out string taskName, out string startViewOverride)
        {
            ThrowsIfNullOrEmpty(toLocation);
            String[] parts = toLocation.Split(';');
            // For "Orders;Detail" this gives task "Orders" and view "Detail"; for "Orders" the
            // view is "", meaning the task's own start view.
            taskName = parts[0];
            startViewOverride = parts.Length > 1 ? parts[1] : "";
        }

        private static void ThrowsIfNullOrEmpty(string toLocation)
        {
            if (String.IsNullOrEmpty(toLocation))
            {
                throw new ArgumentNullException("toLocation", "WFM Configuration Error: cannot be null or empty");
            }
            return;
        }
    }


    /// <summary>
    /// Interactions leaving one view, keyed by condition; adding a condition that is already
    /// present replaces the old entry.
    /// </summary>
    public class InteractionInfoCollection
    {
        private Dictionary<String, InteractionInfo> m_interactionInfoCollection = new Dictionary<string, InteractionInfo>();

        public InteractionInfo this[string interactionCondition]
        {
            get
            {
                InteractionInfo interactionInfoCol;
                // Returns null for an unknown condition.
                m_interactionInfoCollection.TryGetValue(interactionCondition, out interactionInfoCol);
                return interactionInfoCol;
            }
            set { m_interactionInfoCollection[interactionCondition] = value; }
        }

        public virtual void Add(InteractionInfo interactionInfo)
        {
            this[interactionInfo.Condition] = interactionInfo;
        }

        public void Add(InteractionInfoCollection interactionInfoCol)
        {
            foreach (InteractionInfo item in interactionInfoCol)
            {
                Add(item);
            }
        }

        public int Count
        {
            get { return m_interactionInfoCollection.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_interactionInfoCollection.Values.GetEnumerator();
        }

        public bool ContainsKey(string interactionCondition)
        {
            if (m_interactionInfoCollection.ContainsKey(interactionCondition))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
