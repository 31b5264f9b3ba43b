/*
 * Builds a floating window of the given size that holds a media element, which plays the video on
 * its own once it loads.
 */
using System;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.MediaPreview
{
    /// <summary>
    /// The floating window in which MediaPreview plays its video.
    /// </summary>
    public class MediaWindow : FloatableWindow
    {
        public MediaWindow(string videoSource, int width, int height)
        {
            Width = width;
            Height = height;
            // A null or empty source leaves the player without a source instead of building a Uri
            // from it.
            Content = new MediaElement
            {
                Source = string.IsNullOrEmpty(videoSource) ? null : new Uri(videoSource, UriKind.RelativeOrAbsolute),
                AutoPlay = true
            };
        }
    }
}
