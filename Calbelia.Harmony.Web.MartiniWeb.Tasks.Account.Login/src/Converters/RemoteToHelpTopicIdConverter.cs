/*
 * Turns a bound value into the help topic id for the setup overview view: a Remote gets the
 * HelpDocument resource variant that matches the current product's capabilities, and any other
 * value keeps the default HelpDocument string.
 */
using System;
using System.Windows.Data;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Converters
{
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;

    public class RemoteToHelpTopicIdConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not a Remote, null included, gets the plain help document.
            string helpTopicId = Tasks_Account_Login_SetupOverviewView.HelpDocument;
            // GlobalState.Product must be set whenever a Remote is bound, because its
            // SupportedCapabilities are read here without a null check.
            if (value != null && value is Remote)
            {
                // The capabilities come from GlobalState.Product, not from the remote being
                // converted.
                helpTopicId = CapabilitiesBasedResourceResolver.ResolveValue(Tasks_Account_Login_SetupOverviewView.ResourceManager, "HelpDocument"
                    , GlobalState.Product.SupportedCapabilities);
            }

            return helpTopicId;
        }

        /// <summary>
        /// Conversion works one way only, so binding a help topic id back to a value throws
        /// NotImplementedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
