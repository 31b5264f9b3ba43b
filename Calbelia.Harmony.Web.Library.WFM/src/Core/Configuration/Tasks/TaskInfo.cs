/*
 * Builds a task definition from one task XML element and keeps tasks in a name-keyed collection.
 * The constructor checks four required attributes and a persistence child. It then walks every
 * view descendant in document order, registering each view and each of that view's interaction
 * descendants. Interactions that leave out an animation take the task's default. Interactions are
 * stored by the view they start from and then by condition, so GetInteractionInfo finds a
 * transition with two dictionary lookups. TaskInfoCollection maps task names to definitions, and a
 * later task with the same name replaces the earlier one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Tasks
{
    public class TaskInfo
    {
        /// <summary>
        /// Name attribute.
        /// </summary>
        private const String AttributeName = "name";

        /// <summary>
        /// StartView attribute.
        /// </summary>
        private const String AttributeStartView = "startview";

        /// <summary>
        /// panelName attribute
        /// </summary>
        private const String AttributePanelName = "panelName";

        /// <summary>
        /// Persistence tag.
        /// </summary>
        private const String ElementPersistence = "persistence";

        /// <summary>
        /// The defaultToInAnimation attribute for a View. The child can override it.
        /// </summary>
        private const String AttributeDefaultToInAnimation = "defaultToInAnimation";

        /// <summary>
        /// The defaultCurrentOutAnimation attribute for a View. The child can override it.
        /// </summary>
        private const String AttributeDefaultCurrentOutAnimation = "defaultCurrentOutAnimation";

        /// <summary>
        /// Both fields stay null after the parameterless constructor. The lazy getters below create
        /// empty containers on first read, so callers never get null from InteractionInfos or
        /// ViewInfos.
        /// </summary>
        private InteractionInfoMap m_interactionInfos;
        private ViewInfoCollection m_viewInfos;

        /// <summary>
        /// Default Ctor
        /// </summary>
        public TaskInfo()
        {

        }

        /// <summary>
        /// Second constructor takes in config node as input.
        /// </summary>
        /// <param name="nodeInfo">Config node which contains the task and all its views and its interactions.</param>
        public TaskInfo(XElement nodeInfo)
        {
            LoadAttributes(nodeInfo);
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: name, startview,
        /// defaultToInAnimation, defaultCurrentOutAnimation, then persistence. A value made only of
        /// whitespace counts as missing, but when a value is present it is stored untrimmed.
        /// Properties set before a throw remain set, yet the constructor never completes.
        /// </summary>
        private void LoadAttributes(XElement configNode)
        {
            // Attribute: name
            XAttribute attributeName = configNode.Attribute(AttributeName);
            if (attributeName != null && attributeName.Value.Trim().Length > 0)
            {
                Name = attributeName.Value;
            }
            else
            {
                throw new ArgumentException("Invalid attribute :name " + configNode.Name);
            }

            // Attribute: start view
            XAttribute attributeStartView = configNode.Attribute(AttributeStartView);
            if (attributeStartView != null && attributeStartView.Value.Trim().Length > 0)
            {
                StartView = attributeStartView.Value;
            }
            else
            {
                throw new ArgumentException("Invalid attribute :startview " + configNode.Name);
            }

            // Attribute: defaultToInAnimation
            XAttribute attributeDefaultToInAnimation = configNode.Attribute(AttributeDefaultToInAnimation);
            if (attributeDefaultToInAnimation != null && attributeDefaultToInAnimation.Value.Trim().Length > 0)
            {
                DefaultToInAnimation = attributeDefaultToInAnimation.Value;
            }
            else
            {
                throw new ArgumentException("Invalid attribute :defaultToInAnimation " + configNode.Name);
            }

            // Attribute: defaultCurrentOutAnimation
            XAttribute attributeDefaultCurrentOutAnimation = configNode.Attribute(AttributeDefaultCurrentOutAnimation);
            if (attributeDefaultCurrentOutAnimation != null && attributeDefaultCurrentOutAnimation.Value.Trim().Length > 0)
            {
                DefaultCurrentOutAnimation = attributeDefaultCurrentOutAnimation.Value;
            }
            else
            {
                throw new ArgumentException("Invalid attribute :defaultCurrentOutAnimation " + configNode.Name);
            }

            // Element returns only the first direct child named persistence, so any further
            // persistence elements are ignored.
            XElement persistence = configNode.Element(ElementPersistence);
            if (persistence != null)
            {
                PersistenceDef = new PersistenceInfo(persistence);
            }
            else
            {
                throw new ArgumentException("Missing element tag persistence");
            }

            // Fresh containers replace any earlier ones, so the maps hold only what this element
            // describes.
            InteractionInfos = new InteractionInfoMap();
            ViewInfos = new ViewInfoCollection();

            // Descendants searches at any depth, not only among direct children, and yields views
            // in document order.
            IEnumerable<XElement> viewList = from views in configNode.Descendants("view") select views;

            //Load our view informations.
            foreach (XElement eachView in viewList)
            {
                ViewInfo viewInfo = new ViewInfo(eachView);
                ViewInfos.Add(viewInfo);
                string fromView = viewInfo.Name;
                
                // Every interaction found under this view is filed with this view's name as its
                // From value.
                IEnumerable<XElement> interactionList = from interactions in eachView.Descendants("interaction") select interactions;

                foreach (XElement each in interactionList)
                {
                    // The InteractionInfo constructor throws ArgumentException when condition is
                    // missing, or when to is missing and fromAction is not Terminate. Either case
                    // aborts the whole task load.
                    InteractionInfo info = new InteractionInfo(fromView, each);

                    //If it's empty, we take the default value.
                    if (string.IsNullOrEmpty(info.CurrentOutAnimation))
                        info.CurrentOutAnimation = DefaultCurrentOutAnimation;

                    // Defaults fill only empty values. For example, with
                    // defaultToInAnimation="FadeIn", an interaction that has no toInAnimation ends
                    // up with FadeIn, while one that names its own animation keeps it.
                    if (string.IsNullOrEmpty(info.ToInAnimation))
                        info.ToInAnimation = DefaultToInAnimation;

                    //Add it to our list.
                    InteractionInfos.Add(info);
                }
            }
        }

        /// <summary>
        /// The task name. 
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The start view name
        /// </summary>
        public string StartView { get; set; }

        /// <summary>
        /// Gets or sets DefaultToInAnimation.
        /// </summary>
        public string DefaultToInAnimation { get; set; }

        /// <summary>
        /// Gets or sets DefaultCurrentOutAnimation.
        /// </summary>
        public string DefaultCurrentOutAnimation { get; set; }

        /// <summary>
        /// Returns null when the view has no interactions or none of them matches the condition.
        /// Within a view each condition is unique, because adding a second interaction with the
        /// same condition replaces the first.
        /// </summary>
        public InteractionInfo GetInteractionInfo(String from, String condition)
        {
            InteractionInfoCollection col = InteractionInfos[from];
            if (col != null && col.ContainsKey(condition))
                return col[condition];
            else
                return null;
        }

        /// <summary>
        /// The interactions of this task, keyed by the view they start from.
        /// </summary>
        public InteractionInfoMap InteractionInfos
        {
            get
            {
                if (m_interactionInfos == null)
                {
                    m_interactionInfos = new InteractionInfoMap();
                }

                return m_interactionInfos;
            }
            private set { m_interactionInfos = value; }
        }

        public ViewInfoCollection ViewInfos
        {
            get
            {
                if (m_viewInfos == null)
                {
                    m_viewInfos = new ViewInfoCollection();
                }

                return m_viewInfos;
            }
            private set { m_viewInfos = value; }
        }

        public PersistenceInfo PersistenceDef { get; set; }
    }

    /// <summary>
    /// Task definitions are keyed by Name. Reading a missing name returns null rather than
    /// throwing, and adding a task whose name already exists replaces the stored one.
    /// </summary>
    public class TaskInfoCollection : IEnumerable
    {
        private Dictionary<String, TaskInfo> m_taskInfoCollection = new Dictionary<string, TaskInfo>();

        public TaskInfo this[string taskName]
        {
            get
            {
                TaskInfo taskInf;
                m_taskInfoCollection.TryGetValue(taskName, out taskInf);
                return taskInf;
            }
            set { m_taskInfoCollection[taskName] = value; }
        }

        public virtual void Add(TaskInfo taskInf)
        {
            this[taskInf.Name] = taskInf;
        }

        /// <summary>
        /// Merges another collection by adding each of its tasks in turn, so its entries overwrite
        /// same-named tasks already held here.
        /// </summary>
        public void Add(TaskInfoCollection taskInfColl)
        {
            foreach (TaskInfo item in taskInfColl)
            {
                Add(item);
            }
        }

        public int Count
        {
            get { return m_taskInfoCollection.Count; }
        }

        /// <summary>
        /// Enumerates the task definitions themselves, not their names, in no guaranteed order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_taskInfoCollection.Values.GetEnumerator();
        }

    }
}
