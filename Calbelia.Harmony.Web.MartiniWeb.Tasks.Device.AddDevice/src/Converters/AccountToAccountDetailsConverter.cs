/*
 * Turns an account into one of several display values for an account summary, chosen by the
 * ConverterParameter string: a product name, a hub name, a device or activity count text, or a
 * Thickness margin. Product data comes from GlobalState.GetAccountProduct. Name text falls back to
 * SkinIdToDisplayNameConverter, and the count and hub texts are formatted through the G resource
 * methods. A non-Account value or an unrecognised parameter yields string.Empty, so the binding
 * shows nothing instead of failing.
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
    public class AccountToAccountDetailsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Each branch below calls parameter.ToString(), so a binding that passes an Account
            // must also set a ConverterParameter, or it throws NullReferenceException.
            if (value is Account)
            {
                Account account = value as Account;
                if (parameter.ToString() == "name")
                {
                    // AccountTypeId 45 blanks the name and hub name texts, while the counts and
                    // margins are still computed for it.
                    if (account.AccountTypeId == 45)
                        return string.Empty;

                    Product product = GlobalState.GetAccountProduct(account);
                    string productName = product != null ? product.DisplayName : string.Empty;

                    // With a product name, a positive DisplayIndex is appended in parentheses, so
                    // name "X" with index 2 gives "X (2)". With no product, or an empty or blank
                    // name, the text comes from SkinIdToDisplayNameConverter, which is handed the
                    // active remote, and its result is returned as is.
                    if (!string.IsNullOrWhiteSpace(productName))
                    {
                        if (account.ActiveRemote.DisplayIndex > 0)
                            return string.Format("{0} ({1})", productName, account.ActiveRemote.DisplayIndex);
                        else
                            return productName;
                    }
                    else
                    {
                        return new SkinIdToDisplayNameConverter().Convert(account.ActiveRemote, targetType, null, culture);
                    }

                }
                else if (parameter.ToString() == "hubName")
                {
                    if (account.AccountTypeId == 45)
                        return string.Empty;

                    string hubName = string.Empty;
                    if ((account.ActiveRemote.RemoteProperties != null) && (!string.IsNullOrEmpty(account.ActiveRemote.RemoteProperties.RemoteName)))
                    {
                        hubName = account.ActiveRemote.RemoteProperties.RemoteName;
                    }

                    // The formatted hub text is kept whole up to 20 characters. From 21 characters
                    // on, it is cut to its first 19 characters plus "...", so a 25-character text
                    // becomes 22 characters long.
                    if (String.IsNullOrEmpty(hubName))
                    {
                        return string.Empty;
                    }
                    else if (G.HubNameTextFormat(hubName).Length < 21)
                    {
                        return G.HubNameTextFormat(hubName);
                    }
                    else
                    {
                        return G.HubNameTextFormat(hubName).Substring(0, 19) + "...";
                    }
                }
                else if (parameter.ToString() == "devices")
                {
                    int validDevicesCount = GetValidDevicesCount(account);
                    // Zero and one both use the singular format; only two or more valid devices
                    // switch to the plural one.
                    if (validDevicesCount <= 1)
                    {
                        return G.DeviceCountTextFormat(validDevicesCount);
                    }
                    else
                    {
                        return G.DevicesCountTextFormat(validDevicesCount);
                    }
                }
                else if (parameter.ToString() == "activities")
                {
                    // A null activity list shows no text, while an empty list still gets the
                    // singular count text for 0.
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
                    Product product = GlobalState.GetAccountProduct(account);
                    // A product with the Bridge capability shifts the title 15 units to the right.
                    // Otherwise control reaches the second block and the left edge stays at 0. The
                    // hub name and content margins below apply the same 15-unit left offset.
                    if (product != null && product.HasCapability(SupportedCapability.Bridge, false))
                    {
                        return new Thickness(15, -10, 0, 0);
                    }
                    {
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
            return string.Empty;
        }

        /// <summary>
        /// Conversion is one-way: any binding that writes back through this converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Valid Devices are those whose State is neither 0 nor 3.
        /// </summary>
        private int GetValidDevicesCount(Account account)
        {
            int validDevicesCount = 0;
            // A null EntertainmentDevices list leaves the count at 0 instead of throwing, and the
            // devices text then uses the singular format for 0.
            if (account.EntertainmentDevices != null)
            {
                validDevicesCount += account.EntertainmentDevices.Where(d => (d.State != 3 && d.State != 0)).Count();
            }
            return validDevicesCount;
        }
    }
}
