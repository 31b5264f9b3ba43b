/*
 * Picks a tick icon path for a content download status, given as a component resource path inside
 * this assembly.
 */
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using System;
using System.Windows.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Converters
{
    public class DownloadContentStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string imagePath = null;
            // A null value is shown grey like OnHold, Completed is green and Error is red. Any
            // other status leaves the path null.
            if (value != null)
            {
                // A non-null value must be a boxed DownloadContentStatus for this cast to succeed.
                DownloadContentStatus downloadContentStatus = (DownloadContentStatus)value;
                if (downloadContentStatus == DownloadContentStatus.OnHold)
                {
                    imagePath = "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/Tick_Grey.png";
                }
                else if (downloadContentStatus == DownloadContentStatus.Completed)
                {
                    imagePath = "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/Tick_Green.png";
                }
                else if (downloadContentStatus == DownloadContentStatus.Error)
                {
                    imagePath = "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/Tick_Red.png";
                }
            }
            else
            {
                imagePath = "/Web.MartiniWeb.Tasks.Remote.RemoteSync;Component/Assets/Images/Tick_Grey.png";
            }

            return imagePath;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
