/*
 * Keeps one shared registry of floating windows so callers can show, hide, count or close them all
 * at once. Windows enter through AddWindow and leave through RemoveWindow or CloseWindows, and
 * every member works on the same static list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
namespace Calbelia.Harmony.Web.MartiniWeb.Engine.PopupWindowManager
{
    public class PopupWindowManager
    {
        /// <summary>
        /// A plain list allows duplicates: adding a window twice stores it twice, and RemoveWindow
        /// drops only one entry.
        /// </summary>
        private static List<FloatableWindow> OpenWindows = new List<FloatableWindow>();
        public static void AddWindow(FloatableWindow window)
        {
            if (window != null)
                OpenWindows.Add(window);
        }
        public static void RemoveWindow(FloatableWindow window)
        {
            if (window != null)
                OpenWindows.Remove(window);
        }
        public static void ShowWindows()
        {
            foreach (var w in OpenWindows)
                w.Visibility = Visibility.Visible;
        }
        public static void HideWindows()
        {
            foreach (var w in OpenWindows)
                w.Visibility = Visibility.Collapsed;
        }
        public static void CloseWindows()
        {
            if (OpenWindows.Count > 0)
            {
                // Walks backward so each removal leaves the unvisited entries in place; with three
                // windows it visits indexes 2, 1, 0.
                for (int Index = OpenWindows.Count - 1; Index >= 0; Index--)
                {
                    FloatableWindow w = OpenWindows[Index];
                    try
                    {
                        // Removal comes before Close, so the window leaves the list even if Close
                        // throws. The exception is discarded so the remaining windows still close.
                        OpenWindows.Remove(w);
                        w.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        public static int OpenWindowCount
        {
            get
            {
                return OpenWindows.Count;
            }
        }
    }
}
