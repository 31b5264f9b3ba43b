using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Constants;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Data
{
    /// <summary>
    /// UI State helper
    /// </summary>
    public class UIStateHelper
    {
        /// <summary>
        /// Reference page size the top-most busy control is scaled against; a 1500x720 host gives
        /// min(1.5, 1.0) = 1.0.
        /// </summary>
        private const double PAGE_WIDTH = 1000d;
        private const double PAGE_HEIGHT = 720d;

        #region Suspend and Resume UI

        /// <summary>
        /// Suspend UI and do not change cursor
        /// </summary>
        public static void SuspendUI()
        {
            // CursorState.None is not matched in the switch below, so it falls to the default case
            // and the cursor becomes the arrow.
            SuspendUI(CursorState.None);
        }

        /// <summary>
        /// Suspend UI
        /// </summary>
        public static void SuspendUI(CursorState state)
        {
            // The panel is shown before the cursor is set; both steps do nothing when no
            // BlockerPanel is found under the root visual.
            ToggleBlockerPanel(Visibility.Visible);
            switch (state)
            {
                // Normal and any unlisted state, None included, share the arrow cursor.
                case CursorState.Normal:
                default:
                    ToggleCursor(Cursors.Arrow);
                    break;
                case CursorState.Wait:
                    ToggleCursor(Cursors.Wait);
                    break;

            }
        }

        /// <summary>
        /// Resume UI
        /// </summary>
        public static void ResumeUI()
        {
            // Only hides the panel; the cursor set by SuspendUI stays on it until the next suspend
            // changes it.
            ToggleBlockerPanel(Visibility.Collapsed);
        }

        /// <summary>
        /// Toggle cursor
        /// </summary>
        private static void ToggleCursor(Cursor cursor)
        {
            if (BlockerPanel != null)
            {
                BlockerPanel.Cursor = cursor;
            }
        }

        /// <summary>
        /// Toggle BlockerPanel
        /// </summary>
        private static void ToggleBlockerPanel(Visibility visibility)
        {
            if (BlockerPanel != null)
            {
                BlockerPanel.Visibility = visibility;
            }
        }

        /// <summary>
        /// Field backing store for BlockerPanel property
        /// </summary>
        private static FrameworkElement m_BlockerPanel = null;

        /// <summary>
        /// Blocker Panel
        /// </summary>
        private static FrameworkElement BlockerPanel
        {
            get 
            {
                // The panel is looked up once and cached for the rest of the application's life; a
                // null result is not cached, so the lookup is retried on each call.
                if (m_BlockerPanel != null)
                {
                    return m_BlockerPanel;
                }
                // No application yet (for example at design time) means there is nothing to block,
                // and callers treat null as a no-op.
                if (Application.Current == null)
                {
                    return null;
                }
                FrameworkElement rootElement = Application.Current.RootVisual as FrameworkElement;
                if (rootElement != null)
                {
                    // Only an immediate child of the root visual named "BlockerPanel" is found; a
                    // panel nested deeper is not.
                    FrameworkElement blockerPanel = rootElement.GetNamedImmediateChild("BlockerPanel") as FrameworkElement;
                    if (blockerPanel != null)
                    {
                        m_BlockerPanel = blockerPanel;
                        return m_BlockerPanel;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Busy
        /// <summary>
        /// Busy control takes over and suspends ui
        /// </summary>
        public static void ShowBusy()
        {
            // When the root has no immediate child named "BusyPanel" of type WaitControl, the call
            // does nothing.
            if (BusyPanel != null)
            {
                BusyPanel.Start(false, null);
            }
        }

        /// <summary>
        /// Busy control takes over and suspends ui
        /// </summary>
        public static void ShowBusywithStop(Action callback)
        {
            if (BusyPanel != null)
            {
                // true shows the stop option, and callback is passed through to the wait control.
                BusyPanel.Start(true, callback);
            }
        }

        /// <summary>
        /// Hide busy control that was shown
        /// </summary>
        public static void HideBusy()
        {
            if (BusyPanel != null)
            {
                BusyPanel.Stop();
            }
        }

        private static WaitControl m_BusyPanel = null;
        private static WaitControl BusyPanel
        {
            get
            {
                // Same caching rule as BlockerPanel: a found control is kept, while a miss is
                // looked up again on the next call.
                if (m_BusyPanel != null)
                {
                    return m_BusyPanel;
                }
                if (Application.Current == null)
                {
                    return null;
                }
                FrameworkElement rootElement = Application.Current.RootVisual as FrameworkElement;
                if (rootElement != null)
                {
                    WaitControl busyPanel = rootElement.GetNamedImmediateChild("BusyPanel") as WaitControl;
                    if (busyPanel != null)
                    {
                        m_BusyPanel = busyPanel; 
                        return m_BusyPanel;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Top Most Busy

        private static Popup TopMostBusyPanelHolder { get; set; }
        private static ScaleTransform TopMostBusyPanelScale { get; set; }

        /// <summary>
        /// Busy control takes over and suspends ui, the control is appended to the root so it should always be the top window
        /// </summary>
        public static void ShowTopMostBusy()
        {
            // Repeated calls while the popup exists do nothing, so only one top-most busy popup is
            // open at a time and one Hide closes it.
            if (TopMostBusyPanelHolder == null)
            {
                //Get root - the XAML itself
                Content host = Application.Current.Host.Content;

                //Validate root
                if (host != null)
                {
                    //Polup holders which will be put the top of the visual tree
                    TopMostBusyPanelHolder = new Popup();
                    // The scale must exist before InitializeTopMostWaitControl, which assigns it
                    // as the control's RenderTransform.
                    TopMostBusyPanelScale = new ScaleTransform();

                    //Create content holder
                    Grid waitControlHolder = new Grid();

                    //Get wait control
                    WaitControl waitControl = InitializeTopMostWaitControl(waitControlHolder);

                    //Assign the content holder to the Popup to appear on top of everything
                    TopMostBusyPanelHolder.Child = waitControlHolder;

                    //Open the popup
                    TopMostBusyPanelHolder.IsOpen = true;

                    //Register the root resize event to update the content holder
                    host.Resized += new EventHandler(topElement_Resized);

                    //Initlize size
                    UpdateHolderSize(host);

                    //Start rotating
                    waitControl.Start(false, null);
                }
            }
        }

        /// <summary>
        /// Close the Top Most Busy Panle and release resources
        /// </summary>
        public static void HideTopMostBusy()
        {
            //Release resources
            if (TopMostBusyPanelHolder != null)
            {
                // Closing before clearing the child removes the popup from view before its content
                // is detached.
                TopMostBusyPanelHolder.IsOpen = false;
                TopMostBusyPanelHolder.Child = null;
                TopMostBusyPanelScale = null;
                TopMostBusyPanelHolder = null;

                //Get root and release event handler
                Content host = Application.Current.Host.Content;
                if (host != null)
                {
                    // A new delegate to the same static method compares equal, so this removes the
                    // handler that Show added.
                    host.Resized -= new EventHandler(topElement_Resized);
                }
            }
        }

        /// <summary>
        /// Update size of holder
        /// </summary>
        private static void UpdateHolderSize(Content topElement)
        {
            //Validate
            if ((topElement != null) && (TopMostBusyPanelHolder != null))
            {
                //Get content holder
                FrameworkElement uiElement = TopMostBusyPanelHolder.Child as FrameworkElement;
                if (uiElement != null)
                {
                    //Update actual size
                    uiElement.Width = topElement.ActualWidth;
                    // The holder fills the whole plug-in host, so the popup covers all content
                    // beneath it.
                    uiElement.Height = topElement.ActualHeight;

                    //Update scaling
                    if (TopMostBusyPanelScale != null)
                    {
                        // Uniform scale that fits the 1000x720 reference into the host; for
                        // example, 800x720 gives min(0.8, 1.0) = 0.8.
                        double scaleMultiply = Math.Min(uiElement.Width / PAGE_WIDTH, uiElement.Height / PAGE_HEIGHT);

                        TopMostBusyPanelScale.ScaleX = TopMostBusyPanelScale.ScaleY = scaleMultiply;
                    }
                }
            }
        }

        /// <summary>
        /// Init top element, put inside the content host and fix up visuals
        /// </summary>
        private static WaitControl InitializeTopMostWaitControl(Panel waitControlHolder)
        {
            WaitControl waitControl = new WaitControl()
            {
                RenderTransform = TopMostBusyPanelScale,
                RenderTransformOrigin = new System.Windows.Point(0.5, 0.5),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch
            };

            // This is a trick to make color inverted control render in harmony color
            waitControlHolder.Background = waitControl.InnerBorder.Background;
            // The holder takes the control's original background, and the inner border is made
            // transparent so the colour fills the whole screen instead of only the control's box.
            waitControl.InnerBorder.Background = new SolidColorBrush(Colors.Transparent);
            // NaN restores auto sizing, so the border is no longer held to a fixed size and can
            // stretch.
            waitControl.InnerBorder.Width = double.NaN;
            waitControl.InnerBorder.Height = double.NaN;


            //Add it to the host
            waitControlHolder.Children.Add(waitControl);

            return waitControl;
        }

        /// <summary>
        /// Update size of host
        /// </summary>
        static void topElement_Resized(object sender, EventArgs e)
        {
            //This should be root section
            Content host = Application.Current.Host.Content;
            // The sender is ignored; the host is read again from the application each time.
            UpdateHolderSize(host);
        }
        #endregion
    }
}
