/*
 * Adds an image URL and a scene version to AutomationDevice, and calls RaisePropertyChanged with
 * the property's name on every set, even when the value has not changed.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public class AutomationScene : AutomationDevice
    {
        private string _ImageUrl;
        private string _SceneVersion;

        public string ImageUrl
        {
            get { return _ImageUrl; }
            set
            {
                _ImageUrl = value;
                RaisePropertyChanged("ImageUrl");
            }
        }

        public string SceneVersion
        {
            get { return _SceneVersion; }
            set
            {
                _SceneVersion = value;
                RaisePropertyChanged("SceneVersion");
            }
        }

    }
}
