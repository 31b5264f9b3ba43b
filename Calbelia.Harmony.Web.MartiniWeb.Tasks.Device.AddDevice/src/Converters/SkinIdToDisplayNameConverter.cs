/*
 * Builds a display name for an account. AccountTypeId 45 gives its email token. Any other account
 * gets a product name looked up in the product list held in GlobalState, with a fallback name and
 * an optional index suffix. Values that are not an Account give string.Empty.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class SkinIdToDisplayNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Account account = value as Account;

            if (account != null)
            {
                if (account.AccountTypeId == 45)
                    return account.EmailToken;
                string productDisplayName = string.Empty;

                // The product list is read from GlobalState under the key
                // "/martiniWeb/harmonyproducts". If the list is absent, or has no product with the
                // account's OriginalProductIdentifier, the name stays empty.
                ObservableCollection<HarmonyProduct> products = GlobalState.GetValue<ObservableCollection<HarmonyProduct>>(string.Concat("/", "martiniWeb", "/", "harmonyproducts"));

                if (products != null && products.Any(p => p.ProductIdentifier == account.OriginalProductIdentifier))
                {
                    // The Any check above guarantees that FirstOrDefault finds a product here. A
                    // pro-SKU active remote uses the product's ProSKUDisplayName; any other remote
                    // uses its DisplayName.
                    if (account.ActiveRemote != null && account.ActiveRemote.IsProSKU)
                    {
                        productDisplayName = products.FirstOrDefault(p => p.ProductIdentifier == account.OriginalProductIdentifier).ProSKUDisplayName;
                    }
                    else
                    {
                        productDisplayName = products.FirstOrDefault(p => p.ProductIdentifier == account.OriginalProductIdentifier).DisplayName;
                    }
                }

                // An empty result, whether from no match or from a product whose name is empty,
                // falls back to
                // RemoteInfoConstants.LastStand_ProductIdentifierToProductDisplayName.
                if (string.IsNullOrEmpty(productDisplayName))
                {
                    productDisplayName = RemoteInfoConstants.LastStand_ProductIdentifierToProductDisplayName(account.OriginalProductIdentifier);
                }

                // A null ActiveRemote is treated as DisplayIndex 0. For
                // example, index 3 gives "Name (3)".
                if (account.ActiveRemote == null || account.ActiveRemote.DisplayIndex == 0)
                {
                    return productDisplayName;
                }
                else
                {
                    return productDisplayName + " (" + account.ActiveRemote.DisplayIndex.ToString() + ")";
                }
            }
           
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
