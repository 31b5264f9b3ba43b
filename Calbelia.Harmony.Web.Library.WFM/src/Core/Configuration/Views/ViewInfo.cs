using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Views
{
    /// <summary>
    /// One view of a task, read from its view element: the name the interactions use, the view's
    /// class and, when given, the class of its view model.
    /// </summary>
    public class ViewInfo
    {
        public ViewInfo()
        {
        }

        public ViewInfo(XElement nodeInfo)
        {
            XAttribute name = nodeInfo.Attribute("name");
            XAttribute type = nodeInfo.Attribute("type");
            if (name == null || name.Value.Trim().Length == 0)
            {
                throw new ArgumentException("Invalid attribute :name " + nodeInfo.Name);
            }
            if (type == null || type.Value.Trim().Length == 0)
            {
                throw new ArgumentException("Invalid attribute :type " + nodeInfo.Name);
            }
            Name = name.Value;
            Type = type.Value;
            XAttribute viewModel = nodeInfo.Attribute("viewmodel");
            if (viewModel != null && viewModel.Value.Trim().Length > 0)
            {
                ViewModel = viewModel.Value;
            }
        }

        public string Name { get; set; }

        public string Type { get; set; }

        public string ViewModel { get; set; }
    }

    /// <summary>
    /// A task's views keyed by name; adding a name already present replaces the earlier view.
    /// </summary>
    public class ViewInfoCollection : IEnumerable
    {
        private Dictionary<String, ViewInfo> m_viewInfos = new Dictionary<string, ViewInfo>();

        public ViewInfo this[string viewName]
        {
            get
            {
                ViewInfo viewInfo;
                m_viewInfos.TryGetValue(viewName, out viewInfo);
                return viewInfo;
            }
        }

        public void Add(ViewInfo viewInfo)
        {
            m_viewInfos[viewInfo.Name] = viewInfo;
        }

        public int Count
        {
            get { return m_viewInfos.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_viewInfos.Values.GetEnumerator();
        }
    }
}
