using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.Library.WFM.Core.NavigationController
{
    /// <summary>
    /// One link of a chain of navigators. A link that has an override for the view and navigate
    /// string, and can handle the state, gives the override's result; otherwise the next link is
    /// asked, and past the last link the navigate string is kept.
    /// </summary>
    public abstract class NavigationChainOfResponsibility : IRemoteBasedNavigator
    {
        private Dictionary<string, Func<StateList, string>> m_Overrides = new Dictionary<string, Func<StateList, string>>();

        public NavigationChainOfResponsibility Next { get; set; }

        /// <summary>
        /// A later override for the same view and navigate string replaces the earlier one.
        /// </summary>
        protected void AddOverride(string viewName, string navigateString, Func<StateList, string> criteria)
        {
            m_Overrides[Key(viewName, navigateString)] = criteria;
        }

        /// <summary>
        /// Asked only when the link has an override for the navigation.
        /// </summary>
        protected virtual bool CanHandle(StateList stateList)
        {
            return true;
        }

        public string Navigate(string viewName, string navigateString)
        {
            return Navigate(viewName, navigateString, null);
        }

        public virtual string Navigate(string viewName, string navigateString, StateList stateList)
        {
            Func<StateList, string> criteria;
            if (m_Overrides.TryGetValue(Key(viewName, navigateString), out criteria) && CanHandle(stateList))
            {
                return criteria(stateList);
            }
            if (Next != null)
            {
                return Next.Navigate(viewName, navigateString, stateList);
            }
            return navigateString;
        }

        private static string Key(string viewName, string navigateString)
        {
            return viewName + "|" + navigateString;
        }

        /// <summary>
        /// Whether an override is registered for that view's outcome.
        /// </summary>
        protected bool HasOverride(string viewName, string navigateString)
        {
            return m_Overrides.ContainsKey(Key(viewName, navigateString));
        }
    }
}
