/*
 * Shows and hides a confirmation panel, driven either by the IsConfirmationDialogOpen dependency
 * property or by direct calls to OpenDialog and CloseDialog. Opening hides the windows held by
 * PopupWindowManager, makes the control visible, applies the template, enters the "Opening" visual
 * state and publishes a PopupViewStateChangeRequest with IsViewOpen true. Closing suspends the UI
 * and publishes IsViewOpen false. When the template has a "Closing" storyboard, the control waits
 * for that storyboard to complete before it collapses itself, shows the popup windows again,
 * raises Closed and resumes the UI. Without such a storyboard it does all of this at once.
 * OnApplyTemplate locates the storyboard through the visual state groups of the template's
 * LayoutRoot element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls.Utils;
using Calbelia.Harmony.Web.Library.WFM.Silverlight;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Engine.PopupWindowManager;
using System.Windows.Input;

namespace Calbelia.Harmony.Web.Library.Core.Controls
{
    [TemplateVisualState(Name = "Opening", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Closing", GroupName = "CommonStates")]
    public class PopupConfirmationControl : ContentControl
    {
        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register("HeaderText", typeof(string), typeof(PopupConfirmationControl), null);

        /// <summary>
        /// The CLR wrapper is IsConfirmationDialogOpen, and the property defaults to false. The
        /// callback runs only when the value actually changes, so setting false on a control that
        /// was never opened does not call CloseDialog.
        /// </summary>
        public static readonly DependencyProperty IsOpenConfirmationDialogProperty =
            DependencyProperty.Register("IsConfirmationDialogOpen", typeof(bool), typeof(PopupConfirmationControl),
                                        new PropertyMetadata(OnIsOpenConfirmationDialogPropertyChanged));

        /// <summary>
        /// Raised after the control has collapsed. The sender is the storyboard when the Closing
        /// animation ran, and the control itself otherwise.
        /// </summary>
        public event System.EventHandler Closed;

        #region Private Properties
        /// <summary>
        /// Set in OnApplyTemplate. It is null when the template has no element named "LayoutRoot".
        /// </summary>
        private FrameworkElement LayoutRoot { get; set; }
        #endregion

        #region Public Properties
        /// <summary>
        /// Represents the header for the confirmation panel
        /// </summary>
        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        /// <summary>
        /// Represents the visibility of PopupConfirmationControl
        /// </summary>
        public bool IsConfirmationDialogOpen
        {
            get { return (bool)GetValue(IsOpenConfirmationDialogProperty); }
            set { SetValue(IsOpenConfirmationDialogProperty, value); }
        }

        /// <summary>
        /// Stays null until the template has been applied, and also when LayoutRoot defines no
        /// state named "Closing". CloseDialog checks for null to choose between an animated close
        /// and an immediate one.
        /// </summary>
        private Storyboard m_ClosingStoryBoard;

        #endregion

        #region DependencyProperty Callbacks

        private static void OnIsOpenConfirmationDialogPropertyChanged(DependencyObject element,
                                                                    DependencyPropertyChangedEventArgs e)
        {

            // The new value is cast to bool: true calls OpenDialog on the control and false calls
            // CloseDialog.
            if (null != e.NewValue)
            {
                if((bool) e.NewValue)
                    ((PopupConfirmationControl) element).OpenDialog();
                else
                    ((PopupConfirmationControl) element).CloseDialog();
            }
        }

        /// <summary>
        /// Unsubscribes first because CloseDialog subscribes again on every call. If it stayed
        /// attached, each later close would run this handler one extra time.
        /// </summary>
        void CancelConfirmedStoryboard_Completed(object sender, EventArgs e)
        {
            m_ClosingStoryBoard.Completed -= CancelConfirmedStoryboard_Completed;
            Visibility = Visibility.Collapsed;

            //Open Popup Windows (if any)
            PopupWindowManager.ShowWindows();

            // The sender passed on here is the completed storyboard, not the control.
            if (Closed != null)
                Closed(sender, e);

            UIStateHelper.ResumeUI();
        }

        #endregion

        /// <summary>
        /// Constructor. Sets the default style key to the current class and hides the control.
        /// </summary>
        public PopupConfirmationControl()
        {
            // Starts collapsed, so nothing is shown until OpenDialog runs.
            this.DefaultStyleKey = typeof(PopupConfirmationControl);
            Visibility = Visibility.Collapsed;
        }

        #region Public utility function for consumers

        /// <summary>
        /// Triggers the closing of the PopupConfirmationControl
        /// </summary>
        public void CloseDialog()
        {
            // Resumed by the Closing storyboard's Completed handler, or straight away below when
            // no Closing storyboard is available.
            UIStateHelper.SuspendUI();
            // Listeners learn the view is closing before the Closing animation starts.
            Messenger.Publish(new PopupViewStateChangeRequest { IsViewOpen = false });

            if(null != m_ClosingStoryBoard)
            {
                // Subscribes before the state change so that the storyboard's completion is not
                // missed.
                m_ClosingStoryBoard.Completed += CancelConfirmedStoryboard_Completed;
                VisualStateManager.GoToState(this, "Closing", true);
            }
            else
            {
                // With no storyboard, the control performs the same steps as the Completed
                // handler, in the same order, but synchronously.
                Visibility = Visibility.Collapsed;

                //Open Popup Windows (if any)
                PopupWindowManager.ShowWindows();

                if (Closed != null)
                    Closed(this, EventArgs.Empty);

                UIStateHelper.ResumeUI();
            }

        }

        /// <summary>
        /// Triggers the opening of the PopupConfirmationControl
        /// </summary>
        public void OpenDialog()
        {
            //Close Popup Windows (if any)
            PopupWindowManager.HideWindows();

            Visibility = Visibility.Visible;

            // Forces OnApplyTemplate to run on a control that has never been shown. This makes the
            // Opening state available and captures the Closing storyboard for the next
            // CloseDialog.
            ApplyTemplate();
            VisualStateManager.GoToState(this, "Opening", true);

            Messenger.Publish(new PopupViewStateChangeRequest { IsViewOpen = true });
        }
        #endregion

        #region Base class Overloads

        /// <summary>
        /// Handler for the OnApplyTemplate event
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            LayoutRoot = GetTemplateChild("LayoutRoot") as FrameworkElement;
            m_ClosingStoryBoard = GetStoryboardForState(LayoutRoot, "Closing");
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// Scans the groups in order and returns the storyboard of the first state whose name
        /// equals stateName, using a case-sensitive comparison. It returns null when no state
        /// matches.
        /// </summary>
        public Storyboard GetStoryboardForState(FrameworkElement control, string stateName)
        {
            Storyboard storyboard = null;
            foreach (VisualStateGroup group in VisualStateManager.GetVisualStateGroups(control))
            {
                foreach (VisualState state in group.States)
                {
                    if (stateName.Equals(state.Name))
                    {
                        storyboard = state.Storyboard;
                        break;
                    }
                }
                // A state named stateName whose storyboard is null does not stop the search, so
                // later groups are still scanned.
                if (storyboard != null)
                    break;
            }
            return storyboard;
        }

        #endregion

        /// <summary>
        /// Captures key down events
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Same key routing as in PanelBorderControl: the helper receives the key before base
            // handling.
            KeyDownHelper.LaunchHostAppAddressBar(e.Key);

            base.OnKeyDown(e);
        }
    }
}
