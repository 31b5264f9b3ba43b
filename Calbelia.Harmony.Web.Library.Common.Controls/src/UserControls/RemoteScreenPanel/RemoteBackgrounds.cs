/*
 * Holds component resource paths, relative to this controls assembly, for the remote screen
 * panel's background images.
 */
namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RemoteScreenPanel
{
    public static class RemoteBackgrounds
    {
        public const string MolsonBW = "/Web.Library.Common.Controls;component/UserControls/RemoteScreenPanel/Assets/molson_background_bw.png";
        public const string MolsonColour = "/Web.Library.Common.Controls;component/UserControls/RemoteScreenPanel/Assets/molson_background.png";
        public const string RavenswoodBW = "/Web.Library.Common.Controls;component/UserControls/RemoteScreenPanel/Assets/ravenswood_background_bw.png";
        /// <summary>
        /// Has a {0} placeholder, so it must go through string.Format before use; for example, 2
        /// gives bg2.png.
        /// </summary>
        public const string TouchBW = "/Web.Library.Common.Controls;component/UserControls/Assets/Images/bg{0}.png";
        public const string MobileBW = "/Web.Library.Common.Controls;component/UserControls/Assets/Images/mobile-bg.png";
    }
}
