/*
 * Builds a remote's display label from an Account: the current product display name from
 * ModelNameUtil, followed by the remote's DisplayIndex in parentheses when that index is not zero.
 * Non-Account values give an empty string. AccountToAccountDetailsConverter also uses this as a
 * fallback for its name branch.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Models;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public class SkinIdToDisplayNameConverter : IValueConverter
    {
        #region IValueConverter members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Account account = value as Account;

            if (account != null)
            {
                string modelCurrentName = ModelNameUtil.RetrieveCurrentProductDisplayName(account);

                // Only an index of exactly zero omits the suffix, so a negative index is appended
                // as well; for example, index 3 yields "name (3)".
                if (account.ActiveRemote.DisplayIndex == 0)
                {
                    return modelCurrentName;
                }

                return modelCurrentName + " (" + account.ActiveRemote.DisplayIndex.ToString() + ")";
            }
            else
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
