/*
 * Routes browser mouse-wheel events to the scroll viewers under the pointer in the hosted
 * application. The static constructor attaches the handlers once, which is why Enable exists only
 * to be called. Each event is turned into a delta of roughly one unit per notch and hit-tested at
 * its offset against RootVisual. Each hit ScrollViewer that overflows vertically, or else
 * horizontally, is scrolled. If any was scrolled, the browser event is stopped so the page does
 * not scroll as well.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Calbelia.Harmony.Web.Library.Common
{
    public static class MouseWheel
    {
        /// <summary>
        /// Pixels moved per unit of delta. It is public and mutable, so callers can change the
        /// default of 20 that the constructor sets.
        /// </summary>
        public static int ScrollIncrement;


        static MouseWheel()
        {
            ScrollIncrement = 20;
            // Without HTML access no handlers are attached, and the wheel is not handled here.
            if (HtmlPage.IsEnabled)
            {
                HtmlPage.Window.AttachEvent("DOMMouseScroll", HandleMouseWheel);
                HtmlPage.Window.AttachEvent("onmousewheel", HandleMouseWheel);
                HtmlPage.Document.AttachEvent("onmousewheel", HandleMouseWheel);
            }
        }


        private static void HandleMouseWheel(object sender, HtmlEventArgs args)
        {
            // Events that arrive before the application has a root visual are ignored.
            if (Application.Current == null || Application.Current.RootVisual == null)
                return;

            double mouseDelta = 0;

            ScriptObject eventObj = args.EventObject;

            if (eventObj.GetProperty("wheelDelta") != null)
            { 
                // wheelDelta comes in steps of 120, so one notch up gives 120/120 = 1. The sign is
                // flipped when window.opera exists.
                mouseDelta = ((double)eventObj.GetProperty("wheelDelta"))/120;
                if (HtmlPage.Window.GetProperty("opera") != null)
                    mouseDelta = -mouseDelta;
            }
            else if (eventObj.GetProperty("detail") != null)
            {
                // detail counts 3 per notch with the opposite sign, so detail 3 gives -1. With a
                // Macintosh user agent that becomes -3.
                mouseDelta = -((double)eventObj.GetProperty("detail"))/3;
                if (HtmlPage.BrowserInformation.UserAgent.IndexOf("Macintosh") != -1)
                    mouseDelta = mouseDelta*3;
            }

            if (mouseDelta != 0)
            {
                bool shouldCancelScroll = false;
                // Every element under the point is checked, so nested scroll viewers under the
                // pointer all scroll for the same event.
                var hitElements = VisualTreeHelper.FindElementsInHostCoordinates(
                                                 new System.Windows.Point(args.OffsetX, args.OffsetY),
                                                 Application.Current.RootVisual);
                foreach (var element in hitElements)
                {
                    if (element is ScrollViewer)
                    {
                        var scrollViewer = element as ScrollViewer;
                        var children = scrollViewer.GetLogicalChildrenOfType(typeof(ScrollBar));

                        //find the VerticalScroll bar
                        if (scrollViewer != null)
                        {
                            // Vertical scrolling takes priority; horizontal is used only when
                            // there is no vertical overflow.
                            if (scrollViewer.ViewportHeight < scrollViewer.ExtentHeight)
                            {
                                if (mouseDelta != 0)
                                {
                                    var bar = children.FirstOrDefault(s => s.Name == "VerticalScrollBar") as ScrollBar;
                                    
                                    // With no bar found, or a ViewportSize above 30, a delta of 1
                                    // moves the offset by 1 × 20 = 20. Otherwise it moves by the
                                    // raw delta, 1.
                                    if (bar == null || bar.ViewportSize > 30)
                                    {
                                        // A positive delta, from wheeling up, lowers the offset
                                        // toward the top.
                                        scrollViewer.ScrollToVerticalOffset(
                                        scrollViewer.VerticalOffset - (mouseDelta * ScrollIncrement));
                                    }
                                    else
                                    {
                                        scrollViewer.ScrollToVerticalOffset(
                                        scrollViewer.VerticalOffset - (mouseDelta));
                                    }
                                }

                                // Set whenever this viewer can scroll, even if the offset was
                                // already at its limit.
                                shouldCancelScroll = true;
                            }
                            else if (scrollViewer.ViewportWidth < scrollViewer.ExtentWidth)
                            {
                                if (mouseDelta != 0)
                                {
                                    var bar = children.FirstOrDefault(s => s.Name == "HorizontalScrollBar") as ScrollBar;

                                    if (bar == null || bar.ViewportSize > 30)
                                    {
                                        scrollViewer.ScrollToHorizontalOffset(
                                        scrollViewer.HorizontalOffset - (mouseDelta*ScrollIncrement));
                                    }
                                    else
                                    {
                                        scrollViewer.ScrollToHorizontalOffset(
                                        scrollViewer.HorizontalOffset - (mouseDelta));
                                    }
                                }

                                shouldCancelScroll = true;
                            }
                        }
                    }
                }

                if (shouldCancelScroll)
                {
                    // Both calls are needed: one stops other handlers, the other stops the
                    // browser's own page scroll.
                    args.StopPropagation();
                    args.PreventDefault();
                }
            }
        }

        public static void Enable()
        {
            // NOP!  This is here so you can call it in your app to ensure the class ctor fires.
        }

    }
}
