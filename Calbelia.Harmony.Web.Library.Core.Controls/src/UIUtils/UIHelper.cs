/*
 * Gives static access to the Horizon control at the application root, so callers can toggle its
 * busy panel or pass on a load status. The control is found by name under
 * Application.Current.RootVisual and cached once found. While it cannot be found, every call does
 * nothing and reports nothing.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls;
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UIUtils
{
    public class UIHelper
    {
        private static Horizon m_Horizon;

        /// <summary>
        /// Only a successful lookup is cached, so calls made before the root visual is set keep
        /// retrying instead of storing null.
        /// </summary>
        private static Horizon Horizon
        {
            get
            {
                if (m_Horizon != null)
                {
                    return m_Horizon;
                }

                if (Application.Current == null)
                {
                    return null;
                }

                var rootElement = Application.Current.RootVisual as FrameworkElement;
                if (rootElement != null)
                {
                    // The child must be named Page_Horizon and be a Horizon. Otherwise the as-cast
                    // yields null.
                    var horizon = rootElement.GetNamedImmediateChild("Page_Horizon") as Horizon;
                    if (horizon != null)
                    {
                        m_Horizon = horizon;
                        return m_Horizon;
                    }
                }

                return null;
            }
        }

        public static void ShowRootBusy()
        {
            if (Horizon != null)
            {
                Horizon.ShowBusyPanel = true;
            }
        }

        public static void HideRootBusy()
        {
            if (Horizon != null)
            {
                Horizon.ShowBusyPanel = false;
            }
        }

        public static void UpdateUIRootBusyStatus(LoadStatusLevel loadStatusLevel)
        {
            if (Horizon != null)
            {
                Horizon.UpdateUIRootLoadStatus(loadStatusLevel);
            }
        }
    }
}
