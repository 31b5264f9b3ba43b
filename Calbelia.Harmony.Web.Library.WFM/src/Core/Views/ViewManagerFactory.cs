/*
 * Creates a view manager from its full type name out of this library's own assembly and casts the
 * instance to IViewManager.
 */
using System.Reflection;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Views
{
    public class ViewManagerFactory
    {
        public static IViewManager GetViewManager(string viewManagerType)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            IViewManager viewManager = (IViewManager)assembly.CreateInstance(viewManagerType);
            return viewManager;
        }
    }
}
