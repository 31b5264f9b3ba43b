/*
 * Decides whether sync status shows for an account. A chain of account checks yields a bool, which
 * a BoolToVisibilityConverter turns into the result, with targetType and parameter passed through.
 * Any value that is not an Account gives false.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Core.Controls.Converters;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public class SyncStatusToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var myBoolToVisibilityConverter = new BoolToVisibilityConverter();
            bool isVisible = false;
            if (value is Account)
            {
                Account currentAccount = value as Account;
                // isRXProduct needs all of these: identifier "97.101" on both the account and its
                // active remote, and a setup session with a non-empty Client.
                bool isRXProduct = currentAccount.OriginalProductIdentifier != null && currentAccount.OriginalProductIdentifier.Equals("97.101")
                    && currentAccount.ActiveRemote != null && "97.101".Equals(currentAccount.ActiveRemote.OriginalProductIdentifier)
                && currentAccount.SetupSession != null && !string.IsNullOrEmpty(currentAccount.SetupSession.Client);
                // Checks run in order and the first match hides the status; an account passing
                // every check shows it only if some remote has a non-blank LastSyncDate.
                if (GlobalState.IsUnsupportedProduct(currentAccount))
                    isVisible = false;
                else if (isRXProduct || IsFWRequiredAccount(currentAccount))
                    isVisible = false;
                else if (currentAccount.SetupSession != null && currentAccount.SetupSession.Type == (long)SupportedDevice.None)
                    isVisible = false;
                else
                    isVisible = currentAccount.Remotes.Any(remote => !string.IsNullOrWhiteSpace(remote.LastSyncDate));
            }
            
            return myBoolToVisibilityConverter.Convert(isVisible, targetType, parameter, culture);
        }

        private bool IsFWRequiredAccount(Account account)
        {
            bool isFWUpgradRequiredAccount = false;
            // Any exception here, such as a failed Id conversion, is swallowed and leaves the
            // result false.
            try
            {
                // Only Harmony Ultimate configuration accounts with a positive Id present in
                // AccountsWithFWUpgrade are looked up; the stored flag is returned, so an entry of
                // false still allows the status.
                if (GlobalState.IsHarmonyUltimateConfigurationAccount(account)
                        && account.Id != null && System.Convert.ToInt64(account.Id.Value) > 0
                        && GlobalState.AccountsWithFWUpgrade != null
                        && GlobalState.AccountsWithFWUpgrade.ContainsKey(System.Convert.ToInt64(account.Id.Value)))
                {
                    isFWUpgradRequiredAccount = GlobalState.AccountsWithFWUpgrade[System.Convert.ToInt64(account.Id.Value)];
                }
            }
            catch { }
            return isFWUpgradRequiredAccount;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
