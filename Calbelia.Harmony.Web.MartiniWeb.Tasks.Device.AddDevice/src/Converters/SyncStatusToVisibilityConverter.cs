/*
 * Decides whether a page is shown for an account from its sync history. The resulting bool,
 * together with the same parameter, is passed through BoolToVisibilityConverter.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Core.Controls.Converters;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class SyncStatusToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BoolToVisibilityConverter converter = new BoolToVisibilityConverter();
            bool showPage = false;

            if (value is Account)
            {
                Account currentAccount = value as Account;
                // AccountTypeId 45 returns the bool true itself, bypassing
                // BoolToVisibilityConverter.
                if (currentAccount.AccountTypeId == 45)
                {
                    return true;
                }

                // A setup session of Type 1 hides the page. Otherwise the page shows once any
                // remote has a non-blank LastSyncDate. Values that are not an Account keep
                // showPage false.
                if ((currentAccount.SetupSession != null) && (currentAccount.SetupSession.Type == 1L))
                {
                    showPage = false;
                }
                else
                {
                    showPage = currentAccount.Remotes.Any((remote) =>
                    {
                        return (!string.IsNullOrWhiteSpace(remote.LastSyncDate));
                    });
                }
            }
            return converter.Convert(showPage, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
