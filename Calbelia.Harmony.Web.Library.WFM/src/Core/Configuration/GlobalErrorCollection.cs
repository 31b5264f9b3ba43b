using System;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Configuration
{
    /// <summary>
    /// Where each error condition leads, written as a ToTask ("Task:task;view"); a condition not
    /// listed leads where the "default" entry does.
    /// </summary>
    public class GlobalErrorCollection
    {
        public const string DefaultCondition = "default";

        private Dictionary<string, string> m_Errors = new Dictionary<string, string>();

        public void Add(string condition, string to)
        {
            m_Errors[condition] = to;
        }

        /// <summary>
        /// With locationOnly the "Type:" part is left off, giving "task;view".
        /// </summary>
        public string this[string condition, bool locationOnly]
        {
            get
            {
                string to;
                if (condition == null || !m_Errors.TryGetValue(condition, out to))
                {
                    m_Errors.TryGetValue(DefaultCondition, out to);
                }
                if (to == null)
                {
                    throw new ArgumentException("WFM Configuration Error: no global error for condition " + condition);
                }
                if (locationOnly)
                {
                    int colon = to.IndexOf(':');
                    return colon < 0 ? to : to.Substring(colon + 1);
                }
                return to;
            }
        }

        public int Count
        {
            get { return m_Errors.Count; }
        }
    }
}
