namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    
    public class MooseHeadUpgradeBlockedView : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.MooseHeadUpgradeBlockedView", typeof(MooseHeadUpgradeBlockedView).Assembly), null);
                }
                return _resourceManager;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        public static string HubExtenderSupportLinkText {
            get {
                return ResourceManager.GetString("HubExtenderSupportLinkText", _resourceCulture);
            }
        }
    }
}
