/*
 * A TextBox that, on a Mac running Chrome, inserts typed characters itself based on key codes, and
 * that pushes text changes into its Text binding and raises TextModified. OnApplyTemplate attaches
 * at most one of three KeyDown handlers: a table lookup using a layout that the page script
 * returns and that is cached in GlobalState, a handler for a group of European locales, or a
 * default one. Each handler turns the key into a string, then either replaces the selection or
 * inserts at the caret, and moves the caret one place to the right. Text changes from TextChanged
 * and from TriggerBackspace both go through RaiseTextModified, which updates the binding source
 * first when ImmediateUpdateRequired is set and then notifies listeners. BindingExpression is only
 * captured in OnApplyTemplate, so UpdateSource does nothing until the template has been applied.
 */
namespace Calbelia.Harmony.Web.Library.Core.Controls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Core.Controls.Utils;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;

    /// <summary>
    /// Magic Textbox
    /// </summary>
    public class MagicTextBox : TextBox
    {
        #region Events

        /// <summary>
        /// Text Modified Event handler.
        /// </summary>
        public event TextModifiedEventHandler TextModified;

        #endregion

        #region private fields

        /// <summary>
        /// Keyboard locale
        /// </summary>
        private static string keyboardLocale = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether [immediate update required].
        /// </summary>
        /// <value><c>true</c> if [immediate update required]; otherwise, <c>false</c>.</value>
        public bool ImmediateUpdateRequired { get; set; }

        /// <summary>
        /// Gets or sets BindingExpression.
        /// </summary>
        protected BindingExpression BindingExpression { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Apply template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // OnApplyTemplate can run again for the same control, so the handlers are removed
            // before they are subscribed, and each keystroke is handled once.
            this.TextChanged -= this.OnTextChanged;
            this.TextChanged += this.OnTextChanged;
            // Captured here and used only by UpdateSource; when Text has no binding this is null
            // and no source update ever happens. A binding set after this point is only picked up
            // on the next template application.
            this.BindingExpression = GetBindingExpression(TextProperty);
            // All three Mac handlers are removed before one is chosen below, so a repeated
            // template application or a changed cached layout leaves at most one of them attached.
            this.KeyDown -= this.OnMacKeyDown;
            this.KeyDown -= this.OnMacKeyDown_GERMAN;
            this.KeyDown -= this.OnMacKeyDown_All;

            // Custom key handling is attached only when the resolver reports a Mac and the browser
            // product name contains "chrome" in any letter case; everywhere else the base TextBox
            // handles typing unchanged.
            if (TextHelper.OsPlatformResolver.IsMac && HtmlPage.BrowserInformation.ProductName.ToLower().Contains("chrome"))
            {
                // The layout lives in GlobalState and is shared by every instance, so the page
                // script is called only while that cache is still null.
                if (GlobalState.MacKeyboardLayout == null)
                {
                    // The empty list is stored before the script call, so if the call or the parse
                    // throws, the cache stays empty rather than null; later instances skip the
                    // script call and go straight to the locale path.
                    GlobalState.MacKeyboardLayout = new List<KeyPair>();
                    try
                    {
                        // string.Format turns the script result into text (a null result becomes
                        // an empty string), and JsonToType reads it as a JSON array of KeyPair
                        // entries whose K and V fields are used by OnMacKeyDown_All.
                        GlobalState.MacKeyboardLayout = JsonToType<List<KeyPair>>(string.Format("{0}", ((ScriptObject)HtmlPage.Window).Invoke("getKeyboardLayout")));
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged and swallowed, and the control carries on with the
                        // locale-based handlers.
                        ClientSideLogger.Log(TargetOperation.DebugLog, UserEventType.NotSpecfied, TargetType.Workbench, SubType.Failure, new[]
                        {
                            new NameValuePair{Name = "Comment", Value = "MagicTextBox:getKeyboardLayout threw an exception"}, 
                            new NameValuePair{Name = "Exception", Value = ex.Message}, 
                            new NameValuePair{Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty}, 
                            new NameValuePair{Name = "StackTrace", Value = ex.StackTrace}
                        });
                    }
                }
    
                // A non-empty layout always takes precedence; the locale is looked up only when
                // the table is null or has no entries.
                if (GlobalState.MacKeyboardLayout == null || GlobalState.MacKeyboardLayout.Count() <= 0)
                {
                    // keyboardLocale is static, so one lookup serves all instances. A failure
                    // stores "NotFound" and is not retried, while an empty result leaves the field
                    // empty and the next template application asks the script again.
                    if (string.IsNullOrEmpty(keyboardLocale))
                    {
                        try
                        {
                            keyboardLocale = string.Format("{0}", ((ScriptObject)HtmlPage.Window).Invoke("getKeyBoardLocale"));
                            // The locale value is written to the debug log whether or not it
                            // matches one of the names below.
                            ClientSideLogger.Log(TargetOperation.DebugLog, UserEventType.NotSpecfied, TargetType.Workbench, SubType.Failure, new[]
                            {
                                new NameValuePair{Name = "Comment", Value = "MagicTextBox:getKeyBoardLocale "}, 
                                new NameValuePair{Name = "Locale", Value = keyboardLocale ?? string.Empty}
                            });
                        }
                        catch (Exception ex)
                        {
                            // "NotFound" matches none of the names checked below, so a failed
                            // lookup falls through to the default OnMacKeyDown handler.
                            keyboardLocale = "NotFound";
                            ClientSideLogger.Log(TargetOperation.DebugLog, UserEventType.NotSpecfied, TargetType.Workbench, SubType.Failure, new[]
                            {
                                new NameValuePair{Name = "Comment", Value = "MagicTextBox:getKeyBoardLocale threw an exception"}, 
                                new NameValuePair{Name = "Exception", Value = ex.Message}, 
                                new NameValuePair{Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty}, 
                                new NameValuePair{Name = "StackTrace", Value = ex.StackTrace}
                            });
                        }
                    }
    
                    // The comparison is case-insensitive under the invariant culture. Any of these
                    // seven names selects the German-layout handler, and any other value,
                    // including empty or "NotFound", selects OnMacKeyDown.
                    if (keyboardLocale.Equals("GERMAN", StringComparison.InvariantCultureIgnoreCase) ||
                        keyboardLocale.Equals("AUSTRIAN", StringComparison.InvariantCultureIgnoreCase) ||
                        keyboardLocale.Equals("SPANISH", StringComparison.InvariantCultureIgnoreCase) ||
                        keyboardLocale.Equals("DUTCH", StringComparison.InvariantCultureIgnoreCase) ||
                        keyboardLocale.Equals("SWEDISH", StringComparison.InvariantCultureIgnoreCase) ||
                        keyboardLocale.Equals("FINNISH", StringComparison.InvariantCultureIgnoreCase) ||
                        keyboardLocale.Equals("DANNISH", StringComparison.InvariantCultureIgnoreCase)
                        )
                    {
                        // IsQwertz is a static flag on TextHelper_GERMAN, true only for GERMAN and
                        // AUSTRIAN; the other five names use the same handler with it false.
                        // Because the flag is static, the most recent template application sets it
                        // for every control.
                        TextHelper_GERMAN.IsQwertz = keyboardLocale.Equals("GERMAN", StringComparison.InvariantCultureIgnoreCase) || keyboardLocale.Equals("AUSTRIAN", StringComparison.InvariantCultureIgnoreCase);
                        this.KeyDown += this.OnMacKeyDown_GERMAN;
                    }
                    else
                    {
                        this.KeyDown += this.OnMacKeyDown;
                    }
                }
                else
                {
                    // Key translation here comes entirely from the cached table, and the locale is
                    // never queried.
                    this.KeyDown += this.OnMacKeyDown_All;
                }
            }

        }

        /// <summary>
        /// Custom key handling for Mac.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnMacKeyDown(object sender, KeyEventArgs e)
        {
            // Only MagicTextBox senders are handled. The Mac check is repeated here, so a handler
            // that stays attached does nothing once the resolver stops reporting a Mac.
            var magicTextBox = sender as MagicTextBox;
            if (magicTextBox == null || !TextHelper.OsPlatformResolver.IsMac)
            {
                return;
            }

            string strKeyValue = string.Empty;
            // A negative SelectionStart is clamped to 0 so that the Insert below gets a valid
            // index.
            int caretPos = magicTextBox.SelectionStart;
            if (caretPos < 0)
            {
                caretPos = 0;
            }

            // Branches are tested in order and the first match wins: Key-enum tests for letters,
            // digits and digit symbols come first, then the platform key code tests for
            // punctuation.
            if (TextHelper.IsAlphabet(e.Key))
            {
                // Letters pressed with Control or Command insert nothing, so shortcuts such as
                // copy and paste are left to the base TextBox.
                if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Apple)) != 0)
                {
                    return;
                }

                // This is an exact match, so only Shift alone gives the uppercase Key name (Key.A
                // gives "A"). Shift with Alt, Alt alone or no modifier gives "a".
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    strKeyValue = e.Key.ToString();
                }
                else
                {
                    strKeyValue = e.Key.ToString().ToLower();
                }
            }
            else if (TextHelper.IsNumeric(e.Key))
            {
                strKeyValue = TextHelper.GetNumericValue(e.Key).ToString();
            }
            else if (TextHelper.IsNumericSpecialChars(e.Key))
            {
                strKeyValue = TextHelper.GetNumericSpecialValue(e.Key);
            }
            else if (TextHelper.IsValidCommaKey(e.PlatformKeyCode))
            {
                // From here on the tests use the raw platform key code instead of the Key enum,
                // and each maps one code to a fixed character.
                strKeyValue = ",";
            }
            else if (TextHelper.IsValidDotKey(e.PlatformKeyCode))
            {
                strKeyValue = ".";
            }
            else if (TextHelper.IsValidUnderscoreKey(e.PlatformKeyCode))
            {
                strKeyValue = "_";
            }
            else if (TextHelper.IsValidDashKey(e.PlatformKeyCode))
            {
                strKeyValue = "-";
            }
            else if (TextHelper.IsValidSlashKey(e.PlatformKeyCode))
            {
                strKeyValue = "/";
            }
            else if (TextHelper.IsValidColonKey(e.PlatformKeyCode))
            {
                strKeyValue = ":";
            }
            else if (TextHelper.IsValidEqualsKey(e.PlatformKeyCode))
            {
                strKeyValue = "=";
            }
            else if (TextHelper.IsValidPlusKey(e.PlatformKeyCode))
            {
                strKeyValue = "+";
            }
            else if (TextHelper.IsValidSquareOpenKey(e.PlatformKeyCode))
            {
                strKeyValue = "[";
            }
            else if (TextHelper.IsValidSquareCloseKey(e.PlatformKeyCode))
            {
                strKeyValue = "]";
            }
            else if (TextHelper.IsValidBracesOpenKey(e.PlatformKeyCode))
            {
                strKeyValue = "{";
            }
            else if (TextHelper.IsValidBracesCloseKey(e.PlatformKeyCode))
            {
                strKeyValue = "}";
            }
            else if (TextHelper.IsValidSemiColonKey(e.PlatformKeyCode))
            {
                strKeyValue = ";";
            }
            else if (TextHelper.IsValidAngleLeftKey(e.PlatformKeyCode))
            {
                strKeyValue = "<";
            }
            else if (TextHelper.IsValidAngleRightKey(e.PlatformKeyCode))
            {
                strKeyValue = ">";
            }
            else if (TextHelper.IsValidPipeKey(e.PlatformKeyCode))
            {
                strKeyValue = "|";
            }
            else if (TextHelper.IsValidBackSlashKey(e.PlatformKeyCode))
            {
                strKeyValue = "\\";
            }
            else if (TextHelper.IsValidTildeKey(e.PlatformKeyCode))
            {
                strKeyValue = "~";
            }
            else if (TextHelper.IsValidQuestionKey(e.PlatformKeyCode))
            {
                strKeyValue = "?";
            }
            else if (TextHelper.IsValidSpaceKey(e.PlatformKeyCode))
            {
                strKeyValue = " ";
            }

            // When no branch matched, strKeyValue is still empty and nothing is inserted.
            if (!string.IsNullOrEmpty(strKeyValue))
            {
                // caretPos is the start of the selection. For example, with "abcdef" and "cde"
                // selected (start 2, length 3), typing "x" gives "abxf" with the caret at 3.
                if (magicTextBox.SelectionLength > 0)
                {
                    magicTextBox.SelectedText = strKeyValue;
                    magicTextBox.SelectionStart = caretPos + 1;

                }
                else
                {
                    // For example, with "abc" and the caret at 1, typing "x" gives "axbc" with the
                    // caret at 2. The caret always moves by one, which lands just after the insert
                    // when the value is a single character.
                    magicTextBox.Text = magicTextBox.Text.Insert(caretPos, strKeyValue);
                    magicTextBox.SelectionStart = caretPos + 1;
                }
            }
        }


        /// <summary>
        /// Custom key handling for Mac.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The Key Event Arguments.
        /// </param>
        private void OnMacKeyDown_GERMAN(object sender, KeyEventArgs e)
        {
            // Same flow as OnMacKeyDown, but every test and lookup goes through TextHelper_GERMAN,
            // whose static IsQwertz flag was set in OnApplyTemplate.
            var magicTextBox = sender as MagicTextBox;
            if (magicTextBox == null || !TextHelper.OsPlatformResolver.IsMac)
            {
                return;
            }

            string strKeyValue = string.Empty;
            int caretPos = magicTextBox.SelectionStart;
            if (caretPos < 0)
            {
                caretPos = 0;
            }

            // Letters pressed with Control or Command return early, just as in the default
            // handler.
            if (TextHelper_GERMAN.IsAlphabet(e.Key))
            {
                if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Apple)) != 0)
                {
                    return;
                }

                // A non-empty result from GetAlphabetZorY is used as returned, whatever the Shift
                // state; only an empty result falls back to the Key name with Shift-only casing.
                strKeyValue = TextHelper_GERMAN.GetAlphabetZorY(e.Key);

                if (string.IsNullOrEmpty(strKeyValue))
                {
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        strKeyValue = e.Key.ToString();
                    }
                    else
                    {
                        strKeyValue = e.Key.ToString().ToLower();
                    }
                }
            }
            else if (TextHelper_GERMAN.IsSuperSpecialAlphabet(e.Key))
            {
                // Reached only for keys that IsAlphabet rejected, so a key accepted as a letter
                // never gets its super-special value.
                strKeyValue = TextHelper_GERMAN.GetAlphabetSuperSpecialValue(e.Key);
            }
            else if (TextHelper_GERMAN.IsNumeric(e.Key))
            {
                strKeyValue = TextHelper_GERMAN.GetNumericValue(e.Key).ToString();
            }
            else if (TextHelper_GERMAN.IsNumericSpecialChars(e.Key))
            {
                strKeyValue = TextHelper_GERMAN.GetNumericSpecialValue(e.Key);
            }
            else if (TextHelper_GERMAN.IsNumericSuperSpecialChars(e.Key))
            {
                // After the letter and digit groups, the remaining branches match platform key
                // codes to single characters, including several outside ASCII.
                strKeyValue = TextHelper_GERMAN.GetNumericSuperSpecialValue(e.Key);
            }
            else if (TextHelper_GERMAN.IsValidCommaKey(e.PlatformKeyCode))
            {
                strKeyValue = ",";
            }
            else if (TextHelper_GERMAN.IsValidDotKey(e.PlatformKeyCode))
            {
                strKeyValue = ".";
            }
            else if (TextHelper_GERMAN.IsValidUnderscoreKey(e.PlatformKeyCode))
            {
                strKeyValue = "_";
            }
            else if (TextHelper_GERMAN.IsValidDashKey(e.PlatformKeyCode))
            {
                strKeyValue = "-";
            }
            else if (TextHelper_GERMAN.IsValidSemiColonKey(e.PlatformKeyCode))
            {
                strKeyValue = ";";
            }
            else if (TextHelper_GERMAN.IsValidColonKey(e.PlatformKeyCode))
            {
                strKeyValue = ":";
            }
            else if (TextHelper_GERMAN.IsValidPlusKey(e.PlatformKeyCode))
            {
                strKeyValue = "+";
            }
            else if (TextHelper_GERMAN.IsValidAsterikKey(e.PlatformKeyCode))
            {
                strKeyValue = "*";
            }
            else if (TextHelper_GERMAN.IsValidTildeKey(e.PlatformKeyCode))
            {
                strKeyValue = "~";
            }
            else if (TextHelper_GERMAN.IsValidCapKey(e.PlatformKeyCode))
            {
                strKeyValue = "^";
            }
            else if (TextHelper_GERMAN.IsValidCircleKey(e.PlatformKeyCode))
            {
                strKeyValue = "°";
            }
            else if (TextHelper_GERMAN.IsValidLeftAngleKey(e.PlatformKeyCode))
            {
                strKeyValue = "<";
            }
            else if (TextHelper_GERMAN.IsValidRightAngleKey(e.PlatformKeyCode))
            {
                strKeyValue = ">";
            }
            else if (TextHelper_GERMAN.IsValidHashKey(e.PlatformKeyCode))
            {
                strKeyValue = "#";
            }
            else if (TextHelper_GERMAN.IsValidSingleQuoteKey(e.PlatformKeyCode))
            {
                strKeyValue = "'";
            }
            else if (TextHelper_GERMAN.IsValidHardCommaKey(e.PlatformKeyCode))
            {
                strKeyValue = "´";
            }
            else if (TextHelper_GERMAN.IsValidApostropeKey(e.PlatformKeyCode))
            {
                strKeyValue = "`";
            }
            else if (TextHelper_GERMAN.IsValidBetaKey(e.PlatformKeyCode))
            {
                strKeyValue = "ß";
            }
            else if (TextHelper_GERMAN.IsValidQuestionKey(e.PlatformKeyCode))
            {
                strKeyValue = "?";
            }
            else if (TextHelper_GERMAN.IsValidPipeKey(e.PlatformKeyCode))
            {
                strKeyValue = "|";
            }
            else if (TextHelper_GERMAN.IsValidBackslashKey(e.PlatformKeyCode))
            {
                strKeyValue = "\\";
            }
            else if (TextHelper_GERMAN.IsValidODottedKey(e.PlatformKeyCode))
            {
                // For the three umlaut keys, Shift alone gives the uppercase letter and any other
                // modifier state gives lowercase.
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    strKeyValue = "Ö";
                }
                else
                {
                    strKeyValue = "ö";
                }
            }
            else if (TextHelper_GERMAN.IsValidADottedKey(e.PlatformKeyCode))
            {
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    strKeyValue = "Ä";
                }
                else
                {
                    strKeyValue = "ä";
                }
            }
            else if (TextHelper_GERMAN.IsValidUDottedKey(e.PlatformKeyCode))
            {
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    strKeyValue = "Ü";
                }
                else
                {
                    strKeyValue = "ü";
                }
            }
            else if (TextHelper_GERMAN.IsValidSpaceKey(e.PlatformKeyCode))
            {
                strKeyValue = " ";
            }

            // Insertion follows the same rules as OnMacKeyDown: replace the selection or insert at
            // the clamped caret, then move the caret by one.
            if (!string.IsNullOrEmpty(strKeyValue))
            {
                if (magicTextBox.SelectionLength > 0)
                {
                    magicTextBox.SelectedText = strKeyValue;
                    magicTextBox.SelectionStart = caretPos + 1;

                }
                else
                {
                    magicTextBox.Text = magicTextBox.Text.Insert(caretPos, strKeyValue);
                    magicTextBox.SelectionStart = caretPos + 1;
                }
            }
        }

        /// <summary>
        /// Custom key handling for Mac.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The Key Event Arguments.
        /// </param>
        private void OnMacKeyDown_All(object sender, KeyEventArgs e)
        {
            // The lookup key is a modifier letter, an underscore and the platform key code, for
            // example "S_65" for Shift with code 65. N means no modifier, S means Shift only, A
            // means Alt only; Command or Control combinations are left to the base TextBox, and
            // any other combination is looked up as N.
            var shiftKeyCode = "N";
            // The Shift and Alt tests are exact matches checked first, so combinations such as
            // Shift with Command fail them and reach the Command/Control return below.
            var keyCode = string.Empty;

            if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                shiftKeyCode = "S";
            }
            else if (Keyboard.Modifiers == ModifierKeys.Alt)
            {
                shiftKeyCode = "A";
            }
            else if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Apple)) != 0)
            {
                return;
            }
            
            keyCode = shiftKeyCode + "_" + e.PlatformKeyCode.ToString();
            // A linear search over the shared table in which the first entry whose K equals the
            // key wins, so later duplicates are ignored. With no match, nothing is inserted.
            var kp = GlobalState.MacKeyboardLayout.FirstOrDefault(a => a.K == keyCode);

            if (kp != null)
            {
                var strKeyValue = kp.V;
                // Unlike the other two handlers, any TextBox sender is accepted here, and there is
                // no Mac recheck.
                var magicTextBox = sender as TextBox;
                if (magicTextBox == null)
                {
                    return;
                }

                int caretPos = magicTextBox.SelectionStart;

               
                // A table value may be longer than one character, but the caret still moves by
                // one, as in the other handlers.
                if (!string.IsNullOrEmpty(strKeyValue))
                {
                    if (magicTextBox.SelectionLength > 0)
                    {
                        magicTextBox.SelectedText = strKeyValue;
                        magicTextBox.SelectionStart = caretPos + 1;

                    }
                    else
                    {
                        magicTextBox.Text = magicTextBox.Text.Insert(caretPos, strKeyValue);
                        magicTextBox.SelectionStart = caretPos + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Method to convert json string to Type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T JsonToType<T>(string json) where T : class
        {
            // The JSON is encoded as UTF-8 and read with DataContractJsonSerializer for T.
            // Malformed JSON throws to the caller, and a result that is not a T comes back as null
            // because of the as-cast.
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(json));
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            return serializer.ReadObject(stream) as T;
        }

        /// <summary>
        /// On text Modified Event
        /// </summary>
        /// <param name="sender">
        /// Sender object.
        /// </param>
        /// <param name="e">
        /// The Text Changed Event arguments.
        /// </param>
        protected virtual void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Any TextChanged on this control, whether from the base TextBox or from the Text
            // assignments in the Mac handlers, is routed into RaiseTextModified with the event's
            // original source.
            this.RaiseTextModified(e.OriginalSource);
        }

        /// <summary>
        /// Raise whenever the Text Modification happening.
        /// </summary>
        /// <param name="originalSource">
        /// Gets or sets the original source.
        /// </param>
        protected void RaiseTextModified(object originalSource)
        {
            // The binding source is updated before listeners are called, so when
            // ImmediateUpdateRequired is true, TextModified handlers that read the bound value
            // already see the new text.
            UpdateSource(ImmediateUpdateRequired);

            // With no subscribers the event is skipped, and the source update above still happens.
            if (this.TextModified != null)
            {
                    this.TextModified(
                                   this, 
                                   new TextModifiedEventArgs { OriginalSource = originalSource });
            }
        }

        /// <summary>
        /// Trigger backspace scenario.
        /// </summary>
        public virtual void TriggerBackspace()
        {
            // A selection always wins: the whole selection is removed and the caret stays at its
            // start.
            int caretPos = this.SelectionStart;

            // If text selected just remove it.
            if (this.SelectionLength > 0)
            {
                ProcessTextBasedOnCaretPosition(caretPos, this.SelectionLength);
                return;
            }

            // If caret is Zero then return
            if (caretPos > 0)
            {
                // For example, with "hello" and the caret at 3, one character is removed at index
                // 2, giving "helo" with the caret at 2. At caret 0 with no selection, nothing
                // changes.
                caretPos--;
                ProcessTextBasedOnCaretPosition(caretPos, 1);
            }
        }

        /// <summary>
        /// Process text and remove the selected part and move the caret automatically.
        /// </summary>
        /// <param name="selStart">
        /// The sel start.
        /// </param>
        /// <param name="length">
        /// The length.
        /// </param>
        private void ProcessTextBasedOnCaretPosition(int selStart, int length)
        {
            // The callers keep this range valid: the selection case uses SelectionStart and
            // SelectionLength, and the backspace case uses a caret already checked to be above 0,
            // with length 1.
            this.Text = this.Text.Remove(selStart, length);
            this.SelectionStart = selStart;
            // Here the control itself is passed as the original source, instead of the source of a
            // TextChanged event.
            this.RaiseTextModified(this);
        }

        /// <summary>
        /// Update the source if immediate update required.
        /// </summary>
        public void UpdateSource(bool isRequired)
        {
            // This does nothing unless the caller asks for it and OnApplyTemplate found a binding
            // on Text; RaiseTextModified passes ImmediateUpdateRequired here.
            if (isRequired && this.BindingExpression != null)
            {
                this.BindingExpression.UpdateSource();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Every key press is first passed to KeyDownHelper.LaunchHostAppAddressBar with its
            // Key value before the base TextBox processes it.
            KeyDownHelper.LaunchHostAppAddressBar(e.Key);
            base.OnKeyDown(e);
        }

        #endregion
    }
}
