/*
 * Maps a sync content type to the localized progress text shown for it. A flag computed from
 * global state picks between two wordings for the RF device and activity, favorites and changes
 * steps. The first wording set applies when the product has both TV and infrared transmitter
 * capabilities, or when global state marks a touch or Ultimate One upgrade flow. A null value, or
 * a content type without a branch, gives an empty string.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
using System;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Converters
{
    public class ContentTypeToDisplayTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string stringToConver = string.Empty;

            if (value != null)
            {
                // Example: a product with TV but no infrared transmitter, outside the upgrade
                // flow, gets false here and so the generic wording such as RetrievingFavorites.
                bool isTouchOrUltimateOneUpgradeFlow = (GlobalState.Product.HasCapability(SupportedCapability.Tv, false) &&
                    GlobalState.Product.HasCapability(SupportedCapability.InfraredTransmitter, false)) || GlobalState.IsTouchOrUltimateOneUpgradeFlow;

                // A non-null value must be a boxed ContentType for this cast to succeed.
                ContentType contentType = (ContentType)value;

                // These are separate ifs rather than else-ifs, but each compares against a
                // different member, so at most one assignment happens.
                if (contentType.Equals(ContentType.RFFirmware))
                {
                    stringToConver = Tasks_Remote_RemoteSync_RemoteSyncUserControl.RFFirmware;
                }

                if (contentType.Equals(ContentType.RFDeviceAndActivityDetails))
                {
                    stringToConver = isTouchOrUltimateOneUpgradeFlow ? Tasks_Remote_RemoteSync_RemoteSyncUserControl.RFDeviceAndActivity : Tasks_Remote_RemoteSync_RemoteSyncUserControl.RetrivingBasicSettings;
                }

                if (contentType.Equals(ContentType.RFFavorites))
                {
                    stringToConver = isTouchOrUltimateOneUpgradeFlow ? Tasks_Remote_RemoteSync_RemoteSyncUserControl.RFFavorites : Tasks_Remote_RemoteSync_RemoteSyncUserControl.RetrievingFavorites;
                }

                if (contentType.Equals(ContentType.RFChanges))
                {
                    stringToConver = isTouchOrUltimateOneUpgradeFlow ? Tasks_Remote_RemoteSync_RemoteSyncUserControl.UpdatingRFRemoteChanges : Tasks_Remote_RemoteSync_RemoteSyncUserControl.UpdatingChangesOnRemote;
                }

                if (contentType.Equals(ContentType.HubChanges))
                {
                    stringToConver = Tasks_Remote_RemoteSync_RemoteSyncUserControl.ReprovisioningHub;
                }

                if (contentType.Equals(ContentType.RemoteConfig))
                {
                    stringToConver = Tasks_Remote_RemoteSync_RemoteSyncUserControl.DownloadingHubConfig;
                }

                if (contentType.Equals(ContentType.UpdatingAccountInformation))
                {
                    stringToConver = Tasks_Remote_RemoteSync_RemoteSyncUserControl.UpdatingAccountInformation;
                }

                if (contentType.Equals(ContentType.HubFirmware))
                {
                    stringToConver = Tasks_Remote_RemoteSync_RemoteSyncUserControl.HubFirmware;
                }
                
            }

            return stringToConver;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
