// Stand-in for Silverlight's BitmapImage.DownloadProgress and DownloadProgressEventArgs: nothing is downloaded,
// so the event is never raised.
namespace System.Windows.Media.Imaging
{
    public sealed partial class DownloadProgressEventArgs : EventArgs
    {
        public int Progress { get; internal set; }
    }

    public sealed partial class BitmapImage
    {
        public event EventHandler<DownloadProgressEventArgs> DownloadProgress;
    }
}
