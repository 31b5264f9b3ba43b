using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.Library.WFM.Core.NavigationController
{
    /// <summary>
    /// A task's navigation controller: its chain of navigators turns a view's navigate string
    /// into the condition to navigate with.
    /// </summary>
    public abstract class AbstractNavigationController : INavigationController
    {
        public NavigationChainOfResponsibility Navigators { get; set; }

        /// <summary>
        /// With no navigators the input is the condition.
        /// </summary>
        public virtual string ResolveNavigation(ViewModel sender, string input)
        {
            if (Navigators == null)
            {
                return input;
            }
            return Navigators.Navigate(ResolveViewName(sender), input, sender.State);
        }

        /// <summary>
        /// The view a view model belongs to is named after it: LoginViewModel is LoginView's.
        /// </summary>
        protected string ResolveViewName(ViewModel sender)
        {
            string name = sender.GetType().Name;
            return name.EndsWith("Model") ? name.Substring(0, name.Length - "Model".Length) : name;
        }
    }
}
