/*
 * Finds the element treated as the scaled root: the first ancestor named "Main_MultiPane", or else
 * the application's RootVisual. The named ancestor is cached in a static after it is first found,
 * so later calls return it for any argument. The RootVisual fallback is not cached and is looked
 * up again on each call.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common
{
    public static class VisualTreeUtils
    {

        private static FrameworkElement cached_ScaledRootVisual;
        public static FrameworkElement ScaledRootVisual(FrameworkElement el)
        {
            if (cached_ScaledRootVisual != null)
                return cached_ScaledRootVisual;

            FrameworkElement main_multipane = el.GetNamedParent("Main_MultiPane");

            if (main_multipane != null)
            {
                cached_ScaledRootVisual = main_multipane;
                return main_multipane;
            }
            else if (Application.Current != null && Application.Current.RootVisual != null)
            {
                return Application.Current.RootVisual as FrameworkElement;
            }
            else
            {
                return null;
            }
        }
    }
}
