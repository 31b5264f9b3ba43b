/*
 * Picks a font size, returned as a string, for text shown with an Account. The default is 16,
 * unsupported products get 12, "97.101" accounts with a setup client get 14, and the home-control
 * product gets 12 whenever it runs under a non-English culture.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using System;
    using System.Threading;
    using System.Windows;
    using System.Windows.Data;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public class KeyboardTextToFontSizeConverter : IValueConverter
    {
        #region IValueConverter members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-Account values keep this default.
            string fontsize = "16";

            if (value is Account)
            {
                Account account = value as Account;

                if (GlobalState.IsUnsupportedProduct(account))
                {
                    fontsize = "12";
                }
                else if (account.OriginalProductIdentifier != null && account.OriginalProductIdentifier.Equals("97.101") && account.SetupSession.Client != null)
                {
                    fontsize = "14";
                }

                // This check runs last and overrides the earlier choices. It reads the thread's
                // current culture, not the culture argument passed to Convert.
                if (GlobalState.IsHomeControlProduct && Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName !="en")
                {
                    fontsize = "12";
                }
            }

            return fontsize;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
