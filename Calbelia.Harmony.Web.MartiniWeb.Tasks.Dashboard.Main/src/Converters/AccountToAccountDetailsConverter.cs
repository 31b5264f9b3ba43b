/*
 * Turns an Account bound in a WPF view into one of several display values, chosen by the converter
 * parameter string: a font style, a supported flag, the remote's name, a hub or room label, device
 * and activity counts, or title and content margins. Most branches rely on GlobalState to classify
 * the account's product. The "devices" branch also writes GlobalState.Product as a side effect.
 * The device count comes from GetValidDevicesCount, which filters the device list and then folds
 * duplicate audio or HEOS devices into one. A non-Account value or an unknown parameter yields an
 * empty string, and conversion works in one direction only.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;

    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Models;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.Data.Web;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public class AccountToAccountDetailsConverter : IValueConverter
    {
        #region IValueConverter members

        /// <summary>
        /// The parameter selects the output, and the result type differs by branch (string, bool or
        /// Thickness), so each binding must pass exactly one of the matched keys. Keys are compared
        /// case-sensitively. For an Account value the parameter is dereferenced with ToString, so
        /// it must not be null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Account)
            {
                Account account = value as Account;

                if (parameter.ToString() == "fontstyle")
                {
                    // Only an unsupported product that is not a Pro account gets the italic style;
                    // every other account gets the normal style.
                    if (GlobalState.IsUnsupportedProduct(account))
                    {
                        if (GlobalState.IsHarmonyProAccount(account))
                        {
                            return "Normal";
                        }
                        else 
                        {
                            return "Italic";
                        }
                    }
                    else
                    {
                        return "Normal";
                    }
                }
                else if (parameter.ToString() == "buttonDisable")
                {
                    // Returns true when the product is supported and false when it is not.
                    return !GlobalState.IsUnsupportedProduct(account);
                }
                else if (parameter.ToString() == "name")
                {
                    string modelCurrentName = ModelNameUtil.RetrieveCurrentProductDisplayName(account);
                    if (!string.IsNullOrWhiteSpace(modelCurrentName))
                    {
                        // A positive DisplayIndex tells apart several remotes of the same model;
                        // for example, index 2 gives "name (2)". An index of zero or below gives
                        // the bare name.
                        if (account.ActiveRemote.DisplayIndex > 0)
                        {
                            return string.Format("{0} ({1})", modelCurrentName, account.ActiveRemote.DisplayIndex);
                        }
                        else
                        {
                            return modelCurrentName;
                        }
                    }
                    else
                    {
                        // With no usable display name, this falls back to
                        // SkinIdToDisplayNameConverter, which appends the index whenever it is
                        // non-zero rather than only when it is positive.
                        return new SkinIdToDisplayNameConverter().Convert(account, targetType, null, culture);
                    }
                }
                else if (parameter.ToString() == "hubName")
                {
                    string hubName = string.Empty;

                    // The remote name is used only when the properties and the name are present
                    // and the original product identifier is none of the four listed; otherwise
                    // hubName stays empty.
                    if (account.ActiveRemote.RemoteProperties != null && !string.IsNullOrEmpty(account.ActiveRemote.RemoteProperties.RemoteName))
                    {
                        if (account.OriginalProductIdentifier != "99" && account.OriginalProductIdentifier != "102" && account.OriginalProductIdentifier != "112" && account.OriginalProductIdentifier != "97.98.102")
                        {
                            hubName = account.ActiveRemote.RemoteProperties.RemoteName;
                        }
                    }

                    if (!GlobalState.IsUnsupportedProduct(account))
                    {
                        string displayText = string.Format(Resources.Tasks_Dashboard_Main_RemoteGalleryView.HubNameText, hubName);

                        // For supported products, an empty hub name yields an empty string rather
                        // than the formatted text.
                        if (string.IsNullOrEmpty(hubName))
                        {
                            return string.Empty;
                        }
                        else if (displayText.Length < 21)
                        {
                            return displayText;
                        }
                        else
                        {
                            // Text of 21 characters or more is cut to its first 20 characters plus
                            // "...", so the label is at most 23 characters long; for example, a
                            // 30-character label becomes 20 characters and an ellipsis.
                            return displayText.Substring(0, 20) + "...";
                        }
                    }
                    else
                    {
                        // Unsupported products show a room label instead. Pro accounts show
                        // nothing, and other accounts use the room-name format, filled with
                        // hubName even when it is empty.
                        if (GlobalState.IsHarmonyProAccount(account))
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return string.Format(Resources.Tasks_Dashboard_Main_RemoteGalleryView.RoomNameText, hubName);
                        }
                    }
                }
                else if (parameter.ToString() == "devices")
                {
                    Product accountProduct = GlobalState.GetAccountProduct(account);
                    // When an account product is found and no installer authorization response is
                    // held, the product is stored as the global current product. Evaluating this
                    // binding therefore changes GlobalState.
                    if (accountProduct != null && GlobalState.InstallerAuthorizeResponse == null)
                    {
                        GlobalState.Product = accountProduct;
                    }

                    int validDevicesCount = this.GetValidDevicesCount(account);
                    // Counts of 0 and 1 use the singular resource text, and any larger count uses
                    // the plural text.
                    return validDevicesCount <= 1 ? string.Format(Resources.Tasks_Dashboard_Main_RemoteGalleryView.DeviceCountText, validDevicesCount) : string.Format(Resources.Tasks_Dashboard_Main_RemoteGalleryView.DevicesCountText, validDevicesCount);
                }
                else if (parameter.ToString() == "activities")
                {
                    // A null activity list shows nothing, whereas an empty list shows the singular
                    // text with 0.
                    if (account.Activities == null)
                    {
                        return string.Empty;
                    }

                    if (account.Activities.Count <= 1)
                    {
                        return string.Format(Resources.Tasks_Dashboard_Main_RemoteGalleryView.ActivityCountText, account.Activities.Count);
                    }

                    return string.Format(Resources.Tasks_Dashboard_Main_RemoteGalleryView.ActivitiesCountText, account.Activities.Count);
                }
                else if (parameter.ToString() == "titleMargin")
                {
                    Product product = GlobalState.GetAccountProduct(account);
                    if (product != null)
                    {
                        // Exact identifiers are tested before the Contains("101") check, so
                        // "97.98.101" and "97.101" get a left margin of 20 instead of the 35 that
                        // any other identifier containing "101" receives. A missing product, "97"
                        // and any other identifier get a left margin of 0 with a top of 7.
                        if (product.ProductIdentifier.Equals("97"))
                        {
                            return new Thickness(0, 7, 0, 0);
                        }
                        else if (product.ProductIdentifier.Equals("97.98.101") || product.ProductIdentifier.Equals("97.101"))
                        {
                            return new Thickness(20, 7, 0, 0);
                        }
                        else if (product.ProductIdentifier.Contains("101"))
                        {
                            return new Thickness(35, 7, 0, 0); 
                        }
                        else
                        {
                            return new Thickness(0, 7, 0, 0);
                        }
                    }
                    else
                    {
                        return new Thickness(0, 7, 0, 0);
                    }
                }
                else if (parameter.ToString() == "contentMargin")
                {
                    // Uses the same identifier order as titleMargin but different values. A
                    // product that matches none of the cases gets a left margin of 15, whereas no
                    // product at all gets 0.
                    Product product = GlobalState.GetAccountProduct(account);
                    if (product != null)
                    {
                        if (product.ProductIdentifier.Equals("97"))
                        {
                            return new Thickness(0, 15, 5, 0);
                        }
                        else if (product.ProductIdentifier.Equals("97.98.101") || product.ProductIdentifier.Equals("97.101"))
                        {
                            return new Thickness(20, 10, 5, 0);
                        }
                        else if (product.ProductIdentifier.Contains("101"))
                        {
                            return new Thickness(35, 15, 5, 0);
                        }
                        else
                        {
                            return new Thickness(15, 15, 5, 0);
                        }
                    }
                    else
                    {
                        return new Thickness(0, 15, 5, 0);
                    }
                }
            }

            // Reached for a non-Account value or an unmatched parameter, so bindings that expect a
            // Thickness or a bool receive a string here.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back always throws, so bindings using this converter must be one-way.
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// Gets valid Devices Count.
        /// Devices in state 0 or 3 and child devices of multi-zone accounts
        /// are not included; duplicate audio and HEOS devices are counted once.
        /// </summary>
        /// <param name="account">The account instance.</param>
        /// <returns>The devices count.</returns>
        private int GetValidDevicesCount(Account account)
        {
            int accid, duplicatecount = 0;
            int totalDevices = 0;
            if (account.EntertainmentDevices != null)
            {
                // A device counts when its state is neither 0 nor 3. Child devices (ParentDeviceId
                // above 0) are dropped only if the account supports multi-zone.
                totalDevices = account.EntertainmentDevices.Where(d => d.State != 3 && d.State != 0 && !(d.ParentDeviceId > 0 && GlobalState.IsAccountSupportsMultiZone(account))).Count();
            }

            // The account id is turned into text and parsed back as an int; if parsing fails, the
            // speaker-group adjustment is skipped.
            if (int.TryParse(account.Id.Value.ToString(), out accid))
            {
                if (GlobalState.AccountProducts != null && GlobalState.AccountProducts.Any(acc => acc.Key == accid))
                {
                    Product product = GlobalState.AccountProducts[accid];
                    if (product.HasCapability(SupportedCapability.CAP_SPEAKER_GROUP, false))
                    {
                        // Audio devices are counted over the whole device list, not the filtered
                        // one, and all but one of them are subtracted. For example, 6 counted
                        // devices with 3 audio-capable ones give 6 - 2 = 4.
                        int audiodevicses = account.EntertainmentDevices.Count(dv => dv != null && dv.DeviceCapabilitiesWithPriority != null && dv.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.Audio));
                        if (audiodevicses > 1)
                        {
                            duplicatecount = audiodevicses - 1;
                            totalDevices = totalDevices - duplicatecount;
                        }
                    }
                }
            }

            // The HEOS adjustment is independent of the speaker-group one, so both subtractions
            // can apply to the same total; with 3 HEOS devices, another 2 are removed.
            if (GlobalState.ProductSupportsHEOS)
            {
                int audiodevicses = account.EntertainmentDevices.Count(dv => dv != null && dv.DeviceCapabilitiesWithPriority != null && dv.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.HEOS));
                if (audiodevicses > 1)
                {
                    duplicatecount = audiodevicses - 1;
                    totalDevices = totalDevices - duplicatecount;
                }
            }

            return totalDevices;
        }
    }
}
