/*
 * Decides whether keyboard-related text is shown for an Account by computing a bool and passing
 * it, with the original parameter, to BoolToVisibilityConverter. Only accounts with one of the
 * listed original product identifiers, or accounts accepted by
 * IsHarmonyUltimateConfigurationAccount, can become visible, and only when they have a setup
 * client. Those configuration accounts depend on the global firmware-upgrade map, while the others
 * depend on the setup session type.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Core.Controls.Converters;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public class KeyboardTextVisibilityConverter : IValueConverter
    {
        #region IValueConverter members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BoolToVisibilityConverter converter = new BoolToVisibilityConverter();
            bool isVisible = false;

            if (value is Account)
            {
                Account account = value as Account;

                if (account.OriginalProductIdentifier != null && (account.OriginalProductIdentifier.Equals("97.101") || account.OriginalProductIdentifier.Equals("106.107") || account.OriginalProductIdentifier.Equals("106.109") ||
                    account.OriginalProductIdentifier.Equals("106") || GlobalState.IsHarmonyUltimateConfigurationAccount(account)))
                {
                    if (account.SetupSession.Client != null)
                    {
                        if (GlobalState.IsHarmonyUltimateConfigurationAccount(account))
                        {
                            try
                            {
                                // For configuration accounts, the text shows only when the map
                                // holds an entry for the id and that entry is false. A missing
                                // entry, a non-positive id or any exception while converting the
                                // id leaves it hidden.
                                if (account.Id != null && System.Convert.ToInt64(account.Id.Value) > 0 && GlobalState.AccountsWithFWUpgrade != null && GlobalState.AccountsWithFWUpgrade.ContainsKey(System.Convert.ToInt64(account.Id.Value)))
                                {
                                    isVisible = !GlobalState.AccountsWithFWUpgrade[System.Convert.ToInt64(account.Id.Value)];
                                }
                            }
                            catch
                            {
                            }
                        }
                        else if (account.SetupSession.Type == 1)                        
                        {
                            // Session type 1 hides the text and type 0 shows it; any other type
                            // keeps false.
                            isVisible = false;
                        }
                        else if (account.SetupSession.Type == 0)
                        {
                            isVisible = true;
                        }
                    }
                }

                // Incase of new setup resume, we should hide the message.
                if (account.SetupSession.Type == 1)
                {
                    // This runs for every Account whatever its product, so it also overrides a
                    // visible result from the firmware-upgrade map.
                    isVisible = false;
                }
            }

            // Non-Account values reach here with false.
            return converter.Convert(isVisible, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
