namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    /// <summary>
    /// One slide of a carousel: the image's pack path, its title and its description.
    /// </summary>
    public class ImageInformation
    {
        public string ImageKey { get; set; }

        public string DescTitle { get; set; }

        public string Description { get; set; }
    }
}
