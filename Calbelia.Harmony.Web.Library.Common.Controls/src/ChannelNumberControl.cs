using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Core.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    /// <summary>
    /// A text box for favourite-channel numbers that limits key entry and checks the text against
    /// the digit commands in CommandsList when focus is lost.
    /// </summary>
    public class ChannelNumberControl : MagicTextBox
    {
       
        public ChannelNumberControl()
            : base()
        {
            m_ChannelNumberValidationErrors = new Dictionary<FrameworkElement, bool>();
            // Any edit hides the previous error until the next lost focus.
            this.TextModified += new TextModifiedEventHandler(ChannelNumberControl_TextChanged);           
            // Runs before any binding sets CommandsList, so the validator first sees the default
            // list; Validate sets it up again.
            SetupValidator();
        }

        /// <summary>
        ///  To update the channel number dependency property  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ChannelNumberControl_TextChanged(object sender, TextModifiedEventArgs e)
        {
            this.ClearValidationError();
        }
        public static readonly DependencyProperty IsChannelNumberValidationSuccessProperty =
            DependencyProperty.Register("IsChannelNumberValidationSuccess", typeof(bool), typeof(ChannelNumberControl), new PropertyMetadata(true));
        public bool IsChannelNumberValidationSuccess
        {
            get { return (bool)GetValue(IsChannelNumberValidationSuccessProperty); }
            set { SetValue(IsChannelNumberValidationSuccessProperty, value); }
        }

        public static readonly DependencyProperty CommandsListProperty =
            DependencyProperty.Register("CommandsList", typeof(ObservableCollection<LanguageCommand>), typeof(ChannelNumberControl), new PropertyMetadata(new ObservableCollection<LanguageCommand>()));
        public ObservableCollection<LanguageCommand> CommandsList
        {
            get { return (ObservableCollection<LanguageCommand>)GetValue(CommandsListProperty); }
            set { SetValue(CommandsListProperty, value); }
        }

        public static readonly DependencyProperty CommandDoesNotExistWarningProperty =
          DependencyProperty.Register("CommandDoesNotExistWarning", typeof(string), typeof(ChannelNumberControl), new PropertyMetadata(string.Empty));
        public string CommandDoesNotExistWarning
        {
            get { return (string)GetValue(CommandDoesNotExistWarningProperty); }
            set { SetValue(CommandDoesNotExistWarningProperty, value); }
        }

        public static readonly DependencyProperty StartsWithInvalidCharacterWarningProperty =
          DependencyProperty.Register("StartsWithInvalidCharacterWarning", typeof(string), typeof(ChannelNumberControl), new PropertyMetadata(string.Empty));
        public string StartsWithInvalidCharacterWarning
        {
            get { return (string)GetValue(StartsWithInvalidCharacterWarningProperty); }
            set { SetValue(StartsWithInvalidCharacterWarningProperty, value); }
        }

        public static readonly DependencyProperty ChannelNumberMaxCharactersProperty = 
                                                    DependencyProperty.Register("ChannelNumberMaxCharacters", typeof(int), typeof(ChannelNumberControl), new PropertyMetadata(7));
        public event RoutedEventHandler ValidatingChannelNumberFailed;
        public event RoutedEventHandler ValidatingChannelNumberSuccess;

        public int ChannelNumberMaxCharacters 
        {
            get { return (int)GetValue(ChannelNumberMaxCharactersProperty); } 
            set { SetValue(ChannelNumberMaxCharactersProperty, value); }
        }

        /// <summary>
        /// To validate the text of the keys pressed by the user
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            /// check for the favourite channel text length till 7.

            /// Clear the validation error and execution will be continued with the validation success since
            /// they are applicable to the favourite channel number text box.
            this.ClearValidationError();
            // IsValid receives the platform code as well, since symbol keys need it to tell
            // characters apart.
            bool keyPressedIsValid = FavouriteChannelKeyPressVerifier.IsValid(e.Key, e.PlatformKeyCode);

            // Despite its name, IsChannelLengthExceeded returns false when the limit is reached,
            // which rejects the key unless it is navigation.
            if (!IsNavigationKey(e.Key) && !IsChannelLengthExceeded(Text, SelectedText))
            {
                keyPressedIsValid = false;
            }
            /// To Check for the tab and enter key press, they should be handled by an parent container.
            if (Key.Tab == e.Key || Key.Enter == e.Key)
            {
                // Tab and Enter stay unhandled, so a parent container can
                // process them.
                e.Handled = false;                
            }
            else
            {
                e.Handled = !keyPressedIsValid;
            }

            /// This special case handling on key press to check for the shift key with the minus/period keys
            /// and do not let them handle by the textbox
            if (189 == e.PlatformKeyCode || 190 == e.PlatformKeyCode) //189 = minus, 190 = period
            {
                if (ModifierKeys.Shift == Keyboard.Modifiers)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = !keyPressedIsValid;
                }
            }

            base.OnKeyDown(e);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // Validation runs only on lost focus, never on key entry.
            CommonFavouriteChannelNumberValidatorResult validateChannelNumberResult = this.Validate(this);

            ProcessChannelNumberValidationResult(this, validateChannelNumberResult);

            base.OnLostFocus(e);
        }

        /// <summary>
        /// To process the validated channel number result
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="validationResult"></param>
        private static void ProcessChannelNumberValidationResult(ChannelNumberControl textBox, CommonFavouriteChannelNumberValidatorResult validationResult)
        {
            if (CommonFavouriteChannelNumberValidatorStatus.Valid == validationResult.Status)
            {
                textBox.ClearValidationError();
                textBox.IsChannelNumberValidationSuccess = true;
            }
            else
            {
                string validationMessage = ResolveWarningText(validationResult, textBox);

                // The message is already formatted in ResolveWarningText.
                textBox.SetValidation(validationMessage);
                textBox.RaiseValidationError();
                textBox.IsChannelNumberValidationSuccess = false;
            }
        }

        /// <summary>
        /// Resolves the string indexer value used to localization messages for channel number validation to be displayed
        /// to the end user.
        /// <param name="validateResult">The validation result.</param>
        /// <returns>The message validation result as string.</returns>
        /// </summary>
        private static string ResolveWarningText(CommonFavouriteChannelNumberValidatorResult validateResult, ChannelNumberControl textbox)
        {
            string validationResultVisionString = null;
            if (CommonFavouriteChannelNumberValidatorStatus.CommandDoesNotExist == validateResult.Status)
            {
                validationResultVisionString = textbox.CommandDoesNotExistWarning;
            }

            if (CommonFavouriteChannelNumberValidatorStatus.StartsWithInvalidCharacter == validateResult.Status)
            {
                validationResultVisionString = textbox.StartsWithInvalidCharacterWarning;
            }

            if (null == validationResultVisionString)
            {
                // Thrown for any status that has no warning mapped to it, including Valid.
                throw new ArgumentOutOfRangeException("Cannot resolve favourite channel validation status warning message");
            }

            return string.Format(validationResultVisionString, validateResult.IllegalCommand);
        }

        public CommonFavouriteChannelNumberValidator ChannelNumberValidator { get; set; }

        private void SetupValidator()
        {
            ChannelNumberValidator = new CommonFavouriteChannelNumberValidator(this.CommandsList);
        }

        public CommonFavouriteChannelNumberValidatorResult Validate(TextBox channelNumberTextBox)
        {
            string command = channelNumberTextBox.Text;            
            // Rebuilds the shared static command list from the current CommandsList before each
            // check, because another control may have replaced it.
            this.SetupValidator(); 
            CommonFavouriteChannelNumberValidatorResult result = CommonFavouriteChannelNumberValidator.Validate(command);
            // Records true when the text is invalid.
            this.m_ChannelNumberValidationErrors[channelNumberTextBox] = CommonFavouriteChannelNumberValidatorStatus.Valid != result.Status;
            return result;
        }

        private Dictionary<FrameworkElement, bool> m_ChannelNumberValidationErrors;

        private bool IsChannelLengthExceeded(string channel, string selectText)
        {
            // Both branches return true, so an empty box or a selected range is never blocked by
            // the length limit.
            if(string.IsNullOrEmpty(channel))
            {
                return true;
            }

            //// Select text is not empty then skip the logic to validate the number of characters
            //// 7 characters can be pressed or selected
            if(selectText.Length > 0)
            {
                return true;
            }

            ////To limit 7 characters[ChannelNumberMaxCharacters ==7]
            if (channel.Length > ChannelNumberMaxCharacters -1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only these keys may be used once the length limit is reached.
        /// </summary>
        private bool IsNavigationKey(Key key)
        {
            if ((key == Key.Back) || (key == Key.Delete) || (key == Key.Left) || (key == Key.Right))
            {
                return true;
            }
            return false;
        }

        public void RaiseValidationError(FrameworkElement frameworkElement)
        {
            BindingExpression exp = frameworkElement.GetBindingExpression(FrameworkElement.TagProperty);
            if (exp != null)
            {
                ((FrameworkElementValidator)exp.DataItem).ShowErrorMessage = true;
                exp.UpdateSource();
            }
        }

        public void ClearValidationError(FrameworkElement frameworkElement)
        {
            BindingExpression exp = frameworkElement.GetBindingExpression(FrameworkElement.TagProperty);
            if (exp != null)
            {
                ((FrameworkElementValidator)exp.DataItem).ShowErrorMessage = false;
                exp.UpdateSource();
            }
        }
    }
}
