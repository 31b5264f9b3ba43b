/*
 * Chooses the text colour string for a remote gallery tile from its Account. Unsupported products
 * get "#797979", and every other case, including non-Account values, returns the "#FA0000" value
 * set at the start.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public class RemoteGalleryTileTextColorConverter : IValueConverter
    {
        #region IValueConverter members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string textColor = "#FA0000";

            if (value is Account)
            {
                Account account = value as Account;

                // Returns early, so the firmware-upgrade check below never runs for unsupported
                // products.
                if (GlobalState.IsUnsupportedProduct(account))
                {
                    return "#797979";
                } 
                else if (GlobalState.IsHarmonyUltimateConfigurationAccount(account))
                {
                    bool isFwUpgradAvailable = false;
                    // The firmware-upgrade map is read only for configuration accounts with a
                    // positive id. A missing entry, or an exception while converting the id,
                    // leaves the flag false.
                    try
                    {
                        if (account.Id != null && System.Convert.ToInt64(account.Id.Value) > 0 && GlobalState.AccountsWithFWUpgrade != null && GlobalState.AccountsWithFWUpgrade.ContainsKey(System.Convert.ToInt64(account.Id.Value)))
                        {
                            isFwUpgradAvailable = GlobalState.AccountsWithFWUpgrade[System.Convert.ToInt64(account.Id.Value)];
                        }
                    }
                    catch
                    {
                    }

                    if (isFwUpgradAvailable)
                    {                                          
                        textColor = "#FA0000";                        
                    }
                }
            }

            return textColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
