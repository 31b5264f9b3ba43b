/*
 * Picks the localized status text for a remote gallery tile from an Account's product, firmware
 * and setup state, reading shared flags from GlobalState. Unsupported products get a Pro or
 * Express message, and the Express message is formatted with the current product display name.
 * Ultimate configuration accounts get the firmware-upgrade prompt when the firmware map in
 * GlobalState holds true for their id. Accounts whose own identifier and active remote's
 * identifier are both "97.101" get a continue or edit prompt, depending on the setup session type.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Models;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    /// <summary>
    /// Gives the status text for a remote gallery tile. Non-Account values, and accounts matching
    /// no branch, keep SetupProgressText.
    /// </summary>
    public class RemoteGalleryTileTextConverter : IValueConverter
    {
        #region IValueConverter members

        /// <summary>
        /// The first matching branch decides the text. For example, a supported account with
        /// identifier "97.101", an active remote also "97.101", a setup client and session Type 0
        /// yields UseHarmonyAppToEditSetupText. A Type other than 0 or 1 keeps SetupProgressText.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string remoteGalleryTileText = Resources.Tasks_Dashboard_Main_RemoteGalleryView.SetupProgressText;

            if (value is Account)
            {
                Account account = value as Account;

                if (GlobalState.IsUnsupportedProduct(account))
                {
                    if (GlobalState.IsHarmonyProAccount(account))
                    {
                        remoteGalleryTileText = Resources.Tasks_Dashboard_Main_RemoteGalleryView.ProRemoteText;
                    }
                    else
                    { 
                        // The resource string serves as a format pattern, and the product display
                        // name is passed as its argument.
                        remoteGalleryTileText = string.Format(Resources.Tasks_Dashboard_Main_RemoteGalleryView.ExpressRemoteText, ModelNameUtil.RetrieveCurrentProductDisplayName(account));
                    }
                }
                else if (account.OriginalProductIdentifier != null && account.OriginalProductIdentifier.Equals("97.101") && account.ActiveRemote != null && "97.101".Equals(account.ActiveRemote.OriginalProductIdentifier) || GlobalState.IsHarmonyUltimateConfigurationAccount(account))
                {
                    // Because && binds tighter than ||, the outer branch is entered for any
                    // Ultimate configuration account whatever its identifiers. This inner test
                    // separates those accounts from the "97.101" pair case.
                    if (GlobalState.IsHarmonyUltimateConfigurationAccount(account))
                    {
                        bool isFwUpgradAvailable = false;

                        // A failed or missing firmware lookup leaves the default text in place.
                        try
                        {
                            // The id is converted to Int64 on each access. Ids of zero or below
                            // skip the lookup, and so does a null map.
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
                            remoteGalleryTileText = Resources.Tasks_Dashboard_Main_RemoteGalleryView.CheckFWUpgrade;
                        }
                    }
                    else if (account.SetupSession.Client != null)
                    {
                        if (account.SetupSession.Type == 1)
                        {
                            remoteGalleryTileText = Resources.Tasks_Dashboard_Main_RemoteGalleryView.UseHarmonyAppToContinueSetupText;
                        }
                        else if (account.SetupSession.Type == 0)
                        {
                            remoteGalleryTileText = Resources.Tasks_Dashboard_Main_RemoteGalleryView.UseHarmonyAppToEditSetupText;
                        }
                    }                    
                }
            }

            return remoteGalleryTileText;
        }

        /// <summary>
        /// ConvertBack always throws, so any binding that uses this converter must not write values
        /// back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
