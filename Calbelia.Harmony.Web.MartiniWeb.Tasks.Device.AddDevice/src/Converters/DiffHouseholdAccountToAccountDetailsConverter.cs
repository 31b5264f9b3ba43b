/*
 * Turns an Account into display values for WPF bindings, with the converter parameter string
 * choosing which one: a display name, a shortened hub name, device or activity count text from the
 * G resource formatters, or a Thickness margin. The margin branches look up the account's Product
 * through GlobalState and move content 15 units right when it has the Bridge capability. Accounts
 * with AccountTypeId 45 are handled differently for name and hub name. Only one-way conversion is
 * supported.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using G = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.ImportHarmonyDevicesAndActivities;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    /// <summary>
    /// Variant of the account-details converter used for accounts from a different household. Name
    /// and device rules differ from AccountToAccountDetailsConverter.
    /// </summary>
    public class DiffHouseholdAccountToAccountDetailsConverter : IValueConverter
    {
        /// <summary>
        /// Each branch calls parameter.ToString(), so a null parameter throws before any branch is
        /// chosen; the matches use ==, so they are case-sensitive and ordinal.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not an Account, null included, falls through to the empty string
            // at the end.
            if (value is Account)
            {
                Account account = value as Account;
                if (parameter.ToString() == "name")
                {
                    // Type-45 accounts show their EmailToken, or an empty string when it is null.
                    // Other accounts pass the whole account to SkinIdToDisplayNameConverter.
                    if (account.AccountTypeId == 45)
                        return account.EmailToken ?? string.Empty;
                    else
                        return new SkinIdToDisplayNameConverter().Convert(account, targetType, null, culture);
                }
                else if (parameter.ToString() == "hubName")
                {
                    // Type-45 accounts never show a hub name.
                    if (account.AccountTypeId == 45)
                        return string.Empty;

                    string hubName = string.Empty;
                    // ActiveRemote must be non-null here.
                    if ((account.ActiveRemote.RemoteProperties != null) && (!string.IsNullOrEmpty(account.ActiveRemote.RemoteProperties.RemoteName)))
                    {
                        hubName = account.ActiveRemote.RemoteProperties.RemoteName;
                    }

                    // A hub name that is null or empty gives an empty string rather than formatted
                    // text.
                    if (String.IsNullOrEmpty(hubName))
                    {
                        return string.Empty;
                    }
                    else if (G.HubNameTextFormat(hubName).Length < 21)
                    {
                        // Formatted text of 20 characters or fewer is shown whole.
                        return G.HubNameTextFormat(hubName);
                    }
                    else
                    {
                        // Longer text is cut to 19 characters plus "...", so 25 formatted
                        // characters display as 22 and 21 characters also display as 22.
                        return G.HubNameTextFormat(hubName).Substring(0, 19) + "...";
                    }
                    
                }
                else if (parameter.ToString() == "devices")
                {
                    // A null Devices list gives an empty string, so no count text is shown.
                    if (account.Devices == null)
                    {
                        return string.Empty;
                    }
                    else if (account.Devices.Count <= 1)
                    {
                        // Counts of 0 and 1 both use the singular formatter with the raw
                        // Devices.Count.
                        return G.DeviceCountTextFormat(account.Devices.Count);
                    }
                    else
                    {
                        // With two or more entries the plural text uses the State-filtered
                        // EntertainmentDevices count instead of Devices.Count.
                        return G.DevicesCountTextFormat(GetValidDevicesCount(account));
                    }
                }
                else if (parameter.ToString() == "activities")
                {
                    // Activities follow the same null, singular and plural rules as devices, but
                    // the plural text uses the raw Activities.Count with no filtering.
                    if (account.Activities == null)
                    {
                        return string.Empty;
                    }
                    else if (account.Activities.Count <= 1)
                    {
                        return G.ActivityCountTextFormat(account.Activities.Count);
                    }
                    else
                    {
                        return G.ActivitiesCountTextFormat(account.Activities.Count);
                    }
                }
                else if (parameter.ToString() == "titleMargin")
                {
                    // Without a Product the account is treated as lacking Bridge and gets no left
                    // indent.
                    Product product = GlobalState.GetAccountProduct(account);
                    if (product != null && product.HasCapability(SupportedCapability.Bridge, false))
                    {
                        return new Thickness(15, -10, 0, 0);
                    }
                    {
                        // This bare block runs only when the check above fails, because the Bridge
                        // branch returns first.
                        return new Thickness(0, -10, 0, 0);
                    }
                }
                else if (parameter.ToString() == "hubNameMargin")
                {
                    Product product = GlobalState.GetAccountProduct(account);
                    if (product != null && product.HasCapability(SupportedCapability.Bridge, false))
                    {
                        return new Thickness(15, 40, 0, 0);
                    }
                    else
                    {
                        return new Thickness(0, 40, 0, 0);
                    }
                }
                else if (parameter.ToString() == "contentMargin")
                {
                    // Content keeps a right margin of 5 in both cases; only the left edge depends
                    // on Bridge.
                    Product product = GlobalState.GetAccountProduct(account);
                    if (product != null && product.HasCapability(SupportedCapability.Bridge, false))
                    {
                        return new Thickness(15, 15, 5, 0);
                    }
                    else
                    {
                        return new Thickness(0, 15, 5, 0);
                    }
                }
            }
            // An unrecognised parameter also lands here, so even margin bindings receive an empty
            // string instead of a Thickness.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Bindings using this converter must be one-way, since any write-back throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Counts entertainment devices whose State is neither 3 nor 0; for states 0, 1, 3 and 2
        /// the result is 2.
        /// </summary>
        private int GetValidDevicesCount(Account account)
        {
            // Throws if EntertainmentDevices is null; unlike the other converter there is no null
            // guard.
            return account.EntertainmentDevices.Where(d => (d.State != 3 && d.State != 0) ).Count();
        }
    }
}
