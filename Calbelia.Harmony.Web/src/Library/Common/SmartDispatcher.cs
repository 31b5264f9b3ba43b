/*
 * Runs an action on the UI thread. It runs at once when already on that thread or in a design
 * tool; otherwise it is queued asynchronously on the deployment's dispatcher.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Common
{
    public class SmartDispatcher
    {
        public static void BeginInvoke(Action action)
        {
            if (Deployment.Current.Dispatcher.CheckAccess() || DesignerProperties.IsInDesignTool)
                action();
            else
                Deployment.Current.Dispatcher.BeginInvoke(action);
        }
    }
}
