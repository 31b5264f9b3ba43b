/*
 * Filters keyboard input in a channel-number text box and validates the finished entry when focus
 * leaves. Key presses are filtered in two places: OnKeyDown blocks Ctrl+C, Ctrl+V and Ctrl+X using
 * a Ctrl flag that OnKeyDown and OnKeyUp maintain, and a KeyDown handler consults
 * FavouriteChannelKeyPressVerifier and a seven-character limit. On focus the caret moves to the
 * end of the text. On losing focus, the attached view model validates the box, and any status
 * other than Valid becomes a formatted warning raised on the text box.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.ChannelNumber.Resources;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.ChannelNumberControl
{
    public class ChannelNumberUserControl : Library.Core.Controls.MagicTextBox, INotifyPropertyChanged
    {
        /// <summary>
        /// Limit on typed characters; the constructor copies it into m_ChannelNumberMaxCharacters,
        /// which IsChannelLengthExceeded compares against.
        /// </summary>
        private const int ChannelNumberMaxCharacters = 7;

        private const int DefaultChannelNumberMaxCharacters = 7;
        /// <summary>
        /// Set by OnKeyDown and cleared by OnKeyUp. If this control never sees the Ctrl key-up, the
        /// flag stays set and C, V and X keep being blocked.
        /// </summary>
        public bool IsControlKeyDown { get; set; }
        private int m_ChannelNumberMaxCharacters;

        /// <summary>
        /// Defaults to null, in which case losing focus performs no validation.
        /// </summary>
        public static readonly DependencyProperty ChannelNumberValidatingViewModelProperty =
            DependencyProperty.Register("ChannelNumberValidatingViewModel", typeof (IChannelNumberValidatingViewModel), typeof (ChannelNumberUserControl), new PropertyMetadata(null));

        public IChannelNumberValidatingViewModel ChannelNumberValidatingViewModel
        {
            get { return (IChannelNumberValidatingViewModel) GetValue(ChannelNumberValidatingViewModelProperty); }
            set { SetValue(ChannelNumberValidatingViewModelProperty, value); }
        }

        public ChannelNumberUserControl()
        {
            KeyDown += ChannelNumberUserControl_KeyDown;
            GotFocus += ChannelNumber_GotFocus;

            LostFocus += ChannelNumber_LostFocus;

            m_ChannelNumberMaxCharacters = ChannelNumberMaxCharacters;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Ctrl)
            {
                IsControlKeyDown = true;
            }

            if (IsControlKeyDown && (e.Key == Key.V || e.Key == Key.C || e.Key == Key.X))
            {
                // Marking the event handled and returning keeps the base class from acting on the
                // shortcut.
                e.Handled = true;
                return;
            }

            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.Key == Key.Ctrl)
            {
                IsControlKeyDown = false;
            }

            base.OnKeyUp(e); 
        }

        /// <summary>
        /// Rejects a key by marking it handled. The key must pass FavouriteChannelKeyPressVerifier,
        /// and unless it is Left, Right, Delete or Back, the text must still have room. Any earlier
        /// validation warning is cleared on every key press.
        /// </summary>
        protected void ChannelNumberUserControl_KeyDown(object sender, KeyEventArgs e)
        {
            var item = (TextBox) sender;

            item.ClearValidationError();

            bool isValid = FavouriteChannelKeyPressVerifier.IsValid(e.Key, e.PlatformKeyCode);

            // IsChannelLengthExceeded returns false when the box is full. With the limit 7, text
            // "1234567" and no selection, 7 > 6, so a digit key is dropped; with "123456" the
            // verifier's verdict stands.
            if (!IsNavigationKey(e.Key) && !IsChannelLengthExceeded(item.Text, item.SelectedText))
            {
                isValid = false;
            }

            e.Handled = !isValid;
        }

        /// <summary>
        /// Places the caret after the last character, so typing adds to the end of the existing
        /// number.
        /// </summary>
        protected void ChannelNumber_GotFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
        }

        protected void ChannelNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            var targetItem = sender as TextBox;

            if (ChannelNumberValidatingViewModel != null)
            {
                var validateResult = ChannelNumberValidatingViewModel.Validate(targetItem);

                ProcessChannelNumberValidationResult(targetItem, validateResult);
            }
        }

        /// <summary>
        /// A Valid status clears the warning. Any other status is turned into a message and shown
        /// through SetValidation and RaiseValidationError.
        /// </summary>
        private static void ProcessChannelNumberValidationResult(TextBox textBox, ChannelNumberValidatorResult validationResult)
        {
            if (validationResult.Status == ChannelNumberValidatorStatus.Valid)
            {
                textBox.ClearValidationError();
                return;
            }

            var messageTemplate = ResolveWarningText(validationResult);

            textBox.SetValidation(String.Format(messageTemplate, validationResult.IllegalCommand));
            textBox.RaiseValidationError();
        }

        /// <summary>
        /// Maps the two known failure statuses to their resource templates and fills in the
        /// offending command; any other status reaches the throw.
        /// </summary>
        private static string ResolveWarningText(ChannelNumberValidatorResult validateResult)
        {
            string templateWarning = null;

            if (validateResult.Status == ChannelNumberValidatorStatus.CommandDoesNotExist)
            {
                templateWarning = Library_UserControls_ChannelNumberControl.CommandDoesNotExist;
            }

            if (validateResult.Status == ChannelNumberValidatorStatus.StartsWithInvalidCharacter)
            {
                templateWarning = Library_UserControls_ChannelNumberControl.StartsWithInvalidCharacter;
            }

            if (templateWarning == null)
            {
                throw new ArgumentOutOfRangeException("Cannot resolve favourite channel validation status warning message");
            }

            return String.Format(templateWarning, validateResult.IllegalCommand);
        }

        private bool IsNavigationKey(Key key)
        {
            if (key == Key.Right || key == Key.Left || key == Key.Delete ||
                key == Key.Back)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when another character may be typed: when the text is empty, when a
        /// selection exists (typing replaces it), or when the text is shorter than the limit.
        /// </summary>
        private bool IsChannelLengthExceeded(string channel, string selectText)
        {
            if (string.IsNullOrEmpty(channel))
            {
                return true;
            }
            if (selectText.Length > 0)
            {
                return true;
            }
            if (channel.Length > m_ChannelNumberMaxCharacters - 1)
            {
                return false;
            }

            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local prevents a null reference if a subscriber
            // unsubscribes between the null check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
