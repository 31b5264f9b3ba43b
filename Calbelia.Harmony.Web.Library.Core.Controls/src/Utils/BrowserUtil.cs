/*
 * Checks the browser by searching for a name inside HtmlPage.BrowserInformation.ProductName. The
 * DisableControl attached property holds a browser name; when that name is found in the product
 * name, a Border gets a "not supported" tooltip, and any other FrameworkElement becomes
 * non-interactive and half transparent. SetCursorIcon gives an element the hand cursor unless the
 * product name contains "Chrome".
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Browser;
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.Core.Controls.Resources;

namespace Calbelia.Harmony.Web.Library.Core.Controls.Utils
{
    public class BrowserUtil :  DependencyObject
    {
        private const string INTERNET_EXPLORER_BROWSER = "MSIE";
        public static string InternetExplorerBrowserName {get{return INTERNET_EXPLORER_BROWSER;}}

        private const string CHROME_BROWSER = "Chrome";
        public static string ChromeBrowserName { get { return CHROME_BROWSER; } }

        /// <summary>
        /// Verify browser name
        /// </summary>
        /// <param name="theBrowserName">Browser name target</param>
        /// <returns>true if valid browser is found, false if not</returns>
        public static bool IsRightBrowser(string theBrowserName)
        {
            // A case-sensitive substring test, so an empty name matches every browser.
            return HtmlPage.BrowserInformation.ProductName.Contains(theBrowserName);
        }

        #region DisableControl DependencyProperty

        public static readonly DependencyProperty DisableControlProperty;

        /// <summary>
        /// Registers the attached property before any getter, setter or XAML use can reach it. The
        /// default is "", and the callback fires only when the value changes.
        /// </summary>
        static BrowserUtil()
        {
            DisableControlProperty = DependencyProperty.RegisterAttached("DisableControl", typeof(string),
                                         typeof(BrowserUtil),
                                         new PropertyMetadata("",
                                                              DisableControl_Callback));

        }

        /// <summary>
        /// Setter for the DisableControlProperty
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        public static void SetDisableControl(UIElement element, string value)
        {
            element.SetValue(DisableControlProperty, value);
        }

        /// <summary>
        /// Getter for the DisableControlProperty
        /// </summary>
        /// <param name="elemen"></param>
        /// <returns></returns>
        public static string GetDisableControl(UIElement elemen)
        {
            return (string) (elemen.GetValue(DisableControlProperty));
        }

        /// <summary>
        /// Callback. Called when DisableControlProperty is set.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void DisableControl_Callback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Targets that are not a FrameworkElement are ignored.
            if (d != null && d is FrameworkElement && e.NewValue != null)
            {
                //Test browser stored in NewValue
                if (IsRightBrowser(e.NewValue.ToString()))
                {
                    if (d is Border)
                    {
                        // The tooltip text is the resource format filled with the browser name.
                        // The Border itself stays interactive.
                        ToolTipService.SetToolTip((DependencyObject)(d as Border), 
                            string.Format(Resources.BrowserUtil.VideoNotSupportedOnBrowserText, e.NewValue));
                    }
                    else
                    {
                        (d as UIElement).IsHitTestVisible = false;
                        (d as UIElement).Opacity = 0.5;
                    }
                }
            }
        }
        
        /// <summary>
        /// Set cursor icon style
        /// </summary>
        /// <param name="theFrameworkElement">FrameworkElement to be modified</param>
        public static void SetCursorIcon(FrameworkElement theFrameworkElement)
        {
            // A null element is ignored. On browsers whose product name contains "Chrome" the
            // cursor is left as it is.
            if (theFrameworkElement != null && !IsRightBrowser(ChromeBrowserName))
            {
                theFrameworkElement.Cursor = Cursors.Hand;
            }
        }

        #endregion DisableControl DependencyProperty
    }
}
