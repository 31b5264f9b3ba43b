using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core.Controls.Utils;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Engine.PopupWindowManager;

namespace Calbelia.Harmony.Web.Library.Core.Controls
{
    /// <summary>
    /// The "do you really want to cancel?" panel of the task views. The view opens it from its
    /// Cancel button; the template's confirm button raises CancelConfirmed (the view leaves the
    /// task), its abort button closes the panel and raises CancelAborted.
    /// </summary>
    [TemplateVisualState(Name = "Opening", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Closing", GroupName = "CommonStates")]
    [TemplatePart(Name = "PART_ConfirmButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_AbortButton", Type = typeof(Button))]
    public class CancelConfirmationControl : ContentControl
    {
        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register("HeaderText", typeof(string), typeof(CancelConfirmationControl), null);

        public static readonly DependencyProperty SubTitle1Property =
            DependencyProperty.Register("SubTitle1", typeof(string), typeof(CancelConfirmationControl), null);

        public event EventHandler CancelConfirmed;

        public event EventHandler CancelAborted;

        #region Private Properties
        private FrameworkElement LayoutRoot { get; set; }
        private Storyboard m_ClosingStoryBoard;
        private Button m_ConfirmButton;
        private Button m_AbortButton;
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
        /// Represents the first line under the header
        /// </summary>
        public string SubTitle1
        {
            get { return (string)GetValue(SubTitle1Property); }
            set { SetValue(SubTitle1Property, value); }
        }
        #endregion

        /// <summary>
        /// Constructor. Sets the default style key to the current class and hides the control.
        /// </summary>
        public CancelConfirmationControl()
        {
            this.DefaultStyleKey = typeof(CancelConfirmationControl);
            Visibility = Visibility.Collapsed;
        }

        #region Public utility function for consumers

        /// <summary>
        /// Shows the confirmation panel
        /// </summary>
        public void OpenConfirmationDialog()
        {
            //Close Popup Windows (if any)
            PopupWindowManager.HideWindows();

            Visibility = Visibility.Visible;

            ApplyTemplate();
            VisualStateManager.GoToState(this, "Opening", true);

            Messenger.Publish(new PopupViewStateChangeRequest { IsViewOpen = true });
        }

        /// <summary>
        /// The user confirmed the cancel: the panel goes away and the view is told.
        /// </summary>
        public void ConfirmCancel()
        {
            Visibility = Visibility.Collapsed;
            PopupWindowManager.ShowWindows();
            Messenger.Publish(new PopupViewStateChangeRequest { IsViewOpen = false });

            if (CancelConfirmed != null)
                CancelConfirmed(this, EventArgs.Empty);
        }

        /// <summary>
        /// The user went back to the task: the panel closes (through the Closing state when the
        /// template has one) and the view is told.
        /// </summary>
        public void AbortCancel()
        {
            Messenger.Publish(new PopupViewStateChangeRequest { IsViewOpen = false });

            if (null != m_ClosingStoryBoard)
            {
                UIStateHelper.SuspendUI();
                m_ClosingStoryBoard.Completed += ClosingStoryboard_Completed;
                VisualStateManager.GoToState(this, "Closing", true);
            }
            else
            {
                Closed();
            }
        }
        #endregion

        private void ClosingStoryboard_Completed(object sender, EventArgs e)
        {
            m_ClosingStoryBoard.Completed -= ClosingStoryboard_Completed;
            UIStateHelper.ResumeUI();
            Closed();
        }

        private void Closed()
        {
            Visibility = Visibility.Collapsed;

            //Open Popup Windows (if any)
            PopupWindowManager.ShowWindows();

            if (CancelAborted != null)
                CancelAborted(this, EventArgs.Empty);
        }

        #region Base class Overloads

        public override void OnApplyTemplate()
        {
            if (m_ConfirmButton != null)
                m_ConfirmButton.Click -= ConfirmButton_Click;
            if (m_AbortButton != null)
                m_AbortButton.Click -= AbortButton_Click;

            base.OnApplyTemplate();

            m_ConfirmButton = GetTemplateChild("PART_ConfirmButton") as Button;
            if (m_ConfirmButton != null)
                m_ConfirmButton.Click += ConfirmButton_Click;

            m_AbortButton = GetTemplateChild("PART_AbortButton") as Button;
            if (m_AbortButton != null)
                m_AbortButton.Click += AbortButton_Click;

            LayoutRoot = GetTemplateChild("LayoutRoot") as FrameworkElement;
            m_ClosingStoryBoard = GetStoryboardForState(LayoutRoot, "Closing");
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            KeyDownHelper.LaunchHostAppAddressBar(e.Key);

            base.OnKeyDown(e);
        }
        #endregion

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            ConfirmCancel();
        }

        private void AbortButton_Click(object sender, RoutedEventArgs e)
        {
            AbortCancel();
        }

        /// <summary>
        /// Returns the storyboard of the first state named stateName in any group, or null.
        /// </summary>
        private static Storyboard GetStoryboardForState(FrameworkElement control, string stateName)
        {
            if (control == null)
                return null;

            foreach (VisualStateGroup group in VisualStateManager.GetVisualStateGroups(control))
            {
                foreach (VisualState state in group.States)
                {
                    if (stateName.Equals(state.Name) && state.Storyboard != null)
                        return state.Storyboard;
                }
            }
            return null;
        }
    }
}
