using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.UserControls
{
    /// <summary>
    /// Displays warning confirming user wants to restore main button to default,
    /// also warns user that doing so undoes all screen button changes (if device has screen).
    /// </summary>
    public partial class RestoreToDefaultConfirmControl : UserControl
    {
        /// <summary>
        /// Both properties have change callbacks that rewrite subtitle text, so the text follows
        /// values set after construction.
        /// </summary>
        private static readonly DependencyProperty ContextNameProperty = DependencyProperty.Register("ContextName", typeof(string), typeof(RestoreToDefaultConfirmControl), new PropertyMetadata(string.Empty, OnContextNamePropertyChanged));
        private static readonly DependencyProperty IsActivityCustomizationProperty = DependencyProperty.Register("IsActivityCustomization", typeof(bool), typeof(RestoreToDefaultConfirmControl), new PropertyMetadata(false, IsActivityCustomizationPropertyChanged));

        public event EventHandler YesClicked;
        public event EventHandler NoClicked;

        /// <summary>
        /// Shows ContextName unchanged until SetTitleInformation picks a format from resources.
        /// </summary>
        private string m_MessageFormat = "{0}";
  
        public RestoreToDefaultConfirmControl()
        {
            InitializeComponent();
            // The format is chosen once here; later changes to GlobalState.Product do not update
            // it.
            SetTitleInformation();
        }

        private void SetTitleInformation()
        {
            // With no product, the device is treated as having no screen.
            bool hasScreen = GlobalState.Product != null ? GlobalState.Product.HasCapability(SupportedCapability.ButtonScreen) : false;
            m_MessageFormat = hasScreen ? LCDButtonCustView.CancelRestoreDefaultConfirmatioWithScreenSubTitle1 : LCDButtonCustView.CancelRestoreDefaultConfirmationSubTitle1;

            SetSecondSubTitle(IsActivityCustomization);
        }

        private void SetSecondSubTitle(bool isActivityCustomization)
        {
            // & binds tighter than &&, so the null check still guards the capability call; the
            // sequence text needs both the capability and an activity customization.
            Sub_Title2.Text = GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.CommandSequences) & isActivityCustomization?
                LCDButtonCustView.CancelRestoreDefaultConfirmationWithSequenceSubTitle2 : 
                LCDButtonCustView.CancelRestoreDefaultConfirmationSubTitle2;
        }

        /// <summary>
        /// Name of the context for which to show control, for example "Activity Button" 
        /// or "Device" or some unique string context that user can recognize. Used to format
        /// message wich will state that doing something will cause loss of all changes to 
        /// context name given.
        /// </summary>
        public string ContextName
        {
            get { return (string)GetValue(ContextNameProperty); }
            set { SetValue(ContextNameProperty, value); }
        }

        /// <summary>
        /// For auto-mapped devices, we want to show alert notifications about MP and sequence impacts.
        /// </summary>
        public bool IsActivityCustomization
        {
            get { return (bool)GetValue(IsActivityCustomizationProperty); }
            set { SetValue(IsActivityCustomizationProperty, value); }
        }

        private static void OnContextNamePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            RestoreToDefaultConfirmControl control = sender as RestoreToDefaultConfirmControl;
            // Null is mapped to an empty string so the message is formatted with no name.
            object newValue = e.NewValue != null ? e.NewValue : string.Empty;
            // Runs only when ContextName changes, so an empty name that is never changed is not
            // formatted here.
            control.Sub_Title1.Text = string.Format(control.m_MessageFormat, newValue);
        }

        private static void IsActivityCustomizationPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            RestoreToDefaultConfirmControl control = sender as RestoreToDefaultConfirmControl;
            bool newValue = e.NewValue != null ? (bool)e.NewValue : false;
            control.SetSecondSubTitle(newValue);
        }

        #region Button Event Handlers

        private void OnYesClicked(object sender, RoutedEventArgs e)
        {
            if (YesClicked != null)
            {
                // The sender passed on is the clicked button, not this control.
                YesClicked(sender, new EventArgs());
            }
        }

        private void OnNoClicked(object sender, RoutedEventArgs e)
        {
            if (NoClicked != null)
            {
                NoClicked(sender, new EventArgs());
            }
        }

        #endregion // Button Event Handlers
    }
}
