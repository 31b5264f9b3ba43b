/*
 * Maps an Account and a binding parameter to a margin string for tile text, returning text rather
 * than a Thickness. The parameters "hubName" and "AppStatus" each select their own table keyed on
 * OriginalProductIdentifier. Two later checks apply to every parameter: one on the active remote's
 * name and one on the identifier "97.98.100". Some results are comma-separated and others
 * space-separated. ConvertBack is not supported.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Calbelia.Harmony.Web.Data.Web;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    /// <summary>
    /// Gives a tile text margin as a string. Later steps override earlier ones: first the
    /// parameter-specific margin, then the empty remote-name margin, and finally "97.98.100", which
    /// wins over all.
    /// </summary>
    public class RemoteGalleryTileTextMarginConverter : IValueConverter
    {
        #region IValueConverter members

        /// <summary>
        /// Worked example: with parameter "AppStatus", identifier "82" and remote name "Den", the
        /// result is "10, -20, 0, 0". With an empty name it becomes "0 -35 0 0". With identifier
        /// "97.98.100", the result is "50 0 0 0" whatever the parameter.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This default applies to non-Account values and to any parameter other than "hubName"
            // or "AppStatus".
            string margin = "0 -5 0 0";

            // A value that is not an Account skips every step and keeps the default.
            if (value is Account)
            {
                Account account = value as Account;

                // The parameter is compared by exact, case-sensitive ToString text. For "hubName",
                // every identifier gets "0, -5, 0, 0", including a null one, except "82" and "83".
                if (parameter != null && parameter.ToString() == "hubName")
                {
                    if (account.OriginalProductIdentifier != null && (account.OriginalProductIdentifier.Equals("97.101") || account.OriginalProductIdentifier.Equals("97.101")))
                    {
                        margin = "0, -5, 0, 0";
                    }
                    else if (account.OriginalProductIdentifier != null && (account.OriginalProductIdentifier.Equals("82") || account.OriginalProductIdentifier.Equals("83")))
                    {
                        margin = "0, -10, 0, 0";
                    }
                    else if (account.OriginalProductIdentifier != null && account.OriginalProductIdentifier.Equals("97"))
                    {
                        margin = "0, -5, 0, 0";
                    }
                    else
                    {
                        margin = "0, -5, 0, 0";
                    }
                }

                // This test and the "hubName" test match different strings, so at most one of the
                // two parameter tables applies.
                if (parameter != null && parameter.ToString() == "AppStatus")
                {
                    // Contains("101") also catches identifiers such as "97.98.101" before the
                    // later tests are reached.
                    if (account.OriginalProductIdentifier != null && (account.OriginalProductIdentifier.Equals("97.101") || account.OriginalProductIdentifier.Contains("101")))
                    {
                        margin = "10, -10, 0, 0";
                    }
                    else if (account.OriginalProductIdentifier != null && (account.OriginalProductIdentifier.Equals("82") || account.OriginalProductIdentifier.Equals("83")))
                    {
                        margin = "10, -20, 0, 0";
                    }
                    else if (account.OriginalProductIdentifier != null && account.OriginalProductIdentifier.Equals("97"))
                    {
                        margin = "10, -15, 0, 0";
                    }
                    else if (account.OriginalProductIdentifier != null && (account.OriginalProductIdentifier.Equals("113") || account.OriginalProductIdentifier.Equals("113.114")))
                    {
                        // Identifiers "113" and "113.114" are the only AppStatus case with no left
                        // offset.
                        margin = "0 -8 0 0";
                    }
                    else if (account.OriginalProductIdentifier != null && (account.OriginalProductIdentifier.Equals("115.116") || account.OriginalProductIdentifier.Equals("116") ||
                        account.OriginalProductIdentifier.Equals("115")))
                    {
                        margin = "10, -30, 0, 0";
                    }
                    else
                    {
                        // Any other identifier, null included, gets the same margin as the "101"
                        // case.
                        margin = "10, -10, 0, 0";
                    }
                }

                // An empty remote name replaces the parameter margin. A null RemoteProperties does
                // not.
                if (account.ActiveRemote.RemoteProperties != null && string.IsNullOrEmpty(account.ActiveRemote.RemoteProperties.RemoteName))
                {
                    margin = "0 -35 0 0";
                }

                if (account.OriginalProductIdentifier != null && account.OriginalProductIdentifier.Equals("97.98.100"))
                {
                    margin = "50 0 0 0";
                }
            }

            return margin;
        }

        /// <summary>
        /// ConvertBack always throws, so bindings that use this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
