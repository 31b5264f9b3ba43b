#pragma warning disable 1591

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Dashboard_Main_FavoritesControl : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Dashboard_Main_FavoritesControl() {
        }
        
        /// <summary>
        ///   A class level locking object.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if ((Tasks_Dashboard_Main_FavoritesControl._internalSyncObject == null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref Tasks_Dashboard_Main_FavoritesControl._internalSyncObject, new global::System.Object(), null);
                }
                return Tasks_Dashboard_Main_FavoritesControl._internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((Tasks_Dashboard_Main_FavoritesControl._resourceManager == null)) {
                    global::System.Threading.Monitor.Enter(Tasks_Dashboard_Main_FavoritesControl.InternalSyncObject);
                    try {
                        if ((Tasks_Dashboard_Main_FavoritesControl._resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref Tasks_Dashboard_Main_FavoritesControl._resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks.Dashboard.Main.FavoritesControl", typeof(Tasks_Dashboard_Main_FavoritesControl).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(Tasks_Dashboard_Main_FavoritesControl.InternalSyncObject);
                    }
                }
                return Tasks_Dashboard_Main_FavoritesControl._resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return Tasks_Dashboard_Main_FavoritesControl._resourceCulture;
            }
            set {
                Tasks_Dashboard_Main_FavoritesControl._resourceCulture = value;
            }
        }
        
        public static string AssignNowTitleText {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("AssignNowTitleText", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string CancelText {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("CancelText", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string ClickAddDeviceText {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("ClickAddDeviceText", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string ClickAddDeviceTextA {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("ClickAddDeviceTextA", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string ClickDeviceTabText {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("ClickDeviceTabText", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string ClickDeviceTabTextA {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("ClickDeviceTabTextA", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string CommandsTextOnRemote {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("CommandsTextOnRemote", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string TempleteonFavDescription {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("TempleteonFavDescription", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string ContactUs {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("ContactUs", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string Fav_Templeton {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("Fav_Templeton", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string FavoriteChannelsCanSetup {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("FavoriteChannelsCanSetup", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string GoButtonCaption {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("GoButtonCaption", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("Help", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string HelpDocID {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("HelpDocID", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string HelpDocIDMolson {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("HelpDocIDMolson", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string HelpDocIDLorvivel {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("HelpDocIDLorvivel", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string HelpDocIDRavenswood {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("HelpDocIDRavenswood", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string InfoPanelTitle {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("InfoPanelTitle", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string ModeMapConfirmationTitle {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("ModeMapConfirmationTitle", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string ModeMapTitleText {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("ModeMapTitleText", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string MolsonFavoritesScreenTitle {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("MolsonFavoritesScreenTitle", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string MolsonManageFavoriteChannelDescription {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("MolsonManageFavoriteChannelDescription", _resourceCulture);
            }
        }
        
        public static string MolsonManageFavoriteChannelTitle {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("MolsonManageFavoriteChannelTitle", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string MolsonResetFavoriteChannelDescription {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("MolsonResetFavoriteChannelDescription", _resourceCulture);
            }
        }
        
        public static string MolsonResetFavoriteChannelTitle {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("MolsonResetFavoriteChannelTitle", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string MolsonSetupFavoriteChannelDescription {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("MolsonSetupFavoriteChannelDescription", _resourceCulture);
            }
        }
        
        public static string MultiTunerLearnmoreMolsonID {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("MultiTunerLearnmoreMolsonID", _resourceCulture);
            }
        }
        
        public static string MultiTunerLearnmoreLorvivelID {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("MultiTunerLearnmoreLorvivelID", _resourceCulture);
            }
        }
        
        public static string NoDevicesText {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("NoDevicesText", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string LorvivelFavoriteChannelsForDeviceTitle {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("LorvivelFavoriteChannelsForDeviceTitle", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string LorvivelLearnMoreLink {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("LorvivelLearnMoreLink", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string LorvivelManageFavoriteChannelDescription {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("LorvivelManageFavoriteChannelDescription", _resourceCulture);
            }
        }
        
        public static string LorvivelManageFavoriteChannelTitle {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("LorvivelManageFavoriteChannelTitle", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string LorvivelManageFavQuickTipsHelpDocument {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("LorvivelManageFavQuickTipsHelpDocument", _resourceCulture);
            }
        }
        
        public static string LorvivelSelectDevice {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("LorvivelSelectDevice", _resourceCulture);
            }
        }
        
        public static string LorvivelSetupFavoriteChannelTitle {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("LorvivelSetupFavoriteChannelTitle", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string RavenswoodManageFavQuickTipsHelpDocument {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("RavenswoodManageFavQuickTipsHelpDocument", _resourceCulture);
            }
        }
        
        public static string RecommendationText {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("RecommendationText", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string ToAddDeviceText {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("ToAddDeviceText", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string TroubleShootText {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("TroubleShootText", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public static string Videos {
            get {
                return Tasks_Dashboard_Main_FavoritesControl.ResourceManager.GetString("Videos", Tasks_Dashboard_Main_FavoritesControl._resourceCulture);
            }
        }
        
        public override void ResourceUpdated() {
            this.RaisePropertyChanged("AssignNowTitleText",
                "CancelText",
                "ClickAddDeviceText",
                "ClickAddDeviceTextA",
                "ClickDeviceTabText",
                "ClickDeviceTabTextA",
                "CommandsTextOnRemote",
                "ContactUs",
                "Fav_Templeton",
                "FavoriteChannelsCanSetup",
                "GoButtonCaption",
                "Help",
                "HelpDocID",
                "HelpDocIDMolson",
                "HelpDocIDLorvivel",
                "HelpDocIDRavenswood",
                "InfoPanelTitle",
                "ModeMapConfirmationTitle",
                "ModeMapTitleText",
                "MolsonFavoritesScreenTitle",
                "MolsonManageFavoriteChannelDescription",
                "MolsonManageFavoriteChannelTitle",
                "MolsonResetFavoriteChannelDescription",
                "MolsonResetFavoriteChannelTitle",
                "MolsonSetupFavoriteChannelDescription",
                "MultiTunerLearnmoreMolsonID",
                "MultiTunerLearnmoreLorvivelID",
                "NoDevicesText",
                "LorvivelFavoriteChannelsForDeviceTitle",
                "LorvivelLearnMoreLink",
                "LorvivelManageFavoriteChannelDescription",
                "LorvivelManageFavoriteChannelTitle",
                "LorvivelManageFavQuickTipsHelpDocument",
                "LorvivelSelectDevice",
                "LorvivelSetupFavoriteChannelTitle",
                "RavenswoodManageFavQuickTipsHelpDocument",
                "RecommendationText",
                "ToAddDeviceText",
                "TroubleShootText",
                "Videos");
        }
        
        public static string MolsonFavoritesScreenTitleFormat(object arg0, object arg1) {
            return string.Format(_resourceCulture, MolsonFavoritesScreenTitle, arg0, arg1);
        }
        
        public static string MolsonSetupFavoriteChannelDescriptionFormat(object arg0) {
            return string.Format(_resourceCulture, MolsonSetupFavoriteChannelDescription, arg0);
        }
        
        /// <summary>
        ///   A class that holds resource names as string constants.
        /// </summary>
        public class ResourceNames
        {
            
            /// <summary>
            ///   Has the name 'AssignNowTitleText.' 
            /// </summary>
            public const string AssignNowTitleText = "AssignNowTitleText";
            
            /// <summary>
            ///   Has the name 'CancelText.' 
            /// </summary>
            public const string CancelText = "CancelText";
            
            /// <summary>
            ///   Has the name 'ClickAddDeviceText.' 
            /// </summary>
            public const string ClickAddDeviceText = "ClickAddDeviceText";
            
            /// <summary>
            ///   Has the name 'ClickAddDeviceTextA.' 
            /// </summary>
            public const string ClickAddDeviceTextA = "ClickAddDeviceTextA";
            
            /// <summary>
            ///   Has the name 'ClickDeviceTabText.' 
            /// </summary>
            public const string ClickDeviceTabText = "ClickDeviceTabText";
            
            /// <summary>
            ///   Has the name 'TempleteonFavDescription.' 
            /// </summary>
            public const string TempleteonFavDescription = "TempleteonFavDescription";
            
            /// <summary>
            ///   Has the name 'ClickDeviceTabTextA.' 
            /// </summary>
            public const string ClickDeviceTabTextA = "ClickDeviceTabTextA";
            
            /// <summary>
            ///   Has the name 'CommandsTextOnRemote.' 
            /// </summary>
            public const string CommandsTextOnRemote = "CommandsTextOnRemote";
            
            /// <summary>
            ///   Has the name 'ContactUs.' 
            /// </summary>
            public const string ContactUs = "ContactUs";
            
            /// <summary>
            ///   Has the name 'Fav_Templeton.' 
            /// </summary>
            public const string Fav_Templeton = "Fav_Templeton";
            
            /// <summary>
            ///   Has the name 'FavoriteChannelsCanSetup.' 
            /// </summary>
            public const string FavoriteChannelsCanSetup = "FavoriteChannelsCanSetup";
            
            /// <summary>
            ///   Has the name 'GoButtonCaption.' 
            /// </summary>
            public const string GoButtonCaption = "GoButtonCaption";
            
            /// <summary>
            ///   Has the name 'Help.' 
            /// </summary>
            public const string Help = "Help";
            
            /// <summary>
            ///   Has the name 'HelpDocID.' 
            /// </summary>
            public const string HelpDocID = "HelpDocID";
            
            /// <summary>
            ///   Has the name 'HelpDocIDMolson.' 
            /// </summary>
            public const string HelpDocIDMolson = "HelpDocIDMolson";
            
            /// <summary>
            ///   Has the name 'HelpDocIDLorvivel.' 
            /// </summary>
            public const string HelpDocIDLorvivel = "HelpDocIDLorvivel";
            
            /// <summary>
            ///   Has the name 'HelpDocIDRavenswood.' 
            /// </summary>
            public const string HelpDocIDRavenswood = "HelpDocIDRavenswood";
            
            /// <summary>
            ///   Has the name 'InfoPanelTitle.' 
            /// </summary>
            public const string InfoPanelTitle = "InfoPanelTitle";
            
            /// <summary>
            ///   Has the name 'ModeMapConfirmationTitle.' 
            /// </summary>
            public const string ModeMapConfirmationTitle = "ModeMapConfirmationTitle";
            
            /// <summary>
            ///   Has the name 'ModeMapTitleText.' 
            /// </summary>
            public const string ModeMapTitleText = "ModeMapTitleText";
            
            /// <summary>
            ///   Has the name 'MolsonFavoritesScreenTitle.' 
            /// </summary>
            public const string MolsonFavoritesScreenTitle = "MolsonFavoritesScreenTitle";
            
            /// <summary>
            ///   Has the name 'MolsonManageFavoriteChannelDescription.' 
            /// </summary>
            public const string MolsonManageFavoriteChannelDescription = "MolsonManageFavoriteChannelDescription";
            
            /// <summary>
            ///   Has the name 'MolsonManageFavoriteChannelTitle.' 
            /// </summary>
            public const string MolsonManageFavoriteChannelTitle = "MolsonManageFavoriteChannelTitle";
            
            /// <summary>
            ///   Has the name 'MolsonResetFavoriteChannelDescription.' 
            /// </summary>
            public const string MolsonResetFavoriteChannelDescription = "MolsonResetFavoriteChannelDescription";
            
            /// <summary>
            ///   Has the name 'MolsonResetFavoriteChannelTitle.' 
            /// </summary>
            public const string MolsonResetFavoriteChannelTitle = "MolsonResetFavoriteChannelTitle";
            
            /// <summary>
            ///   Has the name 'MolsonSetupFavoriteChannelDescription.' 
            /// </summary>
            public const string MolsonSetupFavoriteChannelDescription = "MolsonSetupFavoriteChannelDescription";
            
            /// <summary>
            ///   Has the name 'MultiTunerLearnmoreMolsonID.' 
            /// </summary>
            public const string MultiTunerLearnmoreMolsonID = "MultiTunerLearnmoreMolsonID";
            
            /// <summary>
            ///   Has the name 'MultiTunerLearnmoreLorvivelID.' 
            /// </summary>
            public const string MultiTunerLearnmoreLorvivelID = "MultiTunerLearnmoreLorvivelID";
            
            /// <summary>
            ///   Has the name 'NoDevicesText.' 
            /// </summary>
            public const string NoDevicesText = "NoDevicesText";
            
            /// <summary>
            ///   Has the name 'LorvivelFavoriteChannelsForDeviceTitle.' 
            /// </summary>
            public const string LorvivelFavoriteChannelsForDeviceTitle = "LorvivelFavoriteChannelsForDeviceTitle";
            
            /// <summary>
            ///   Has the name 'LorvivelLearnMoreLink.' 
            /// </summary>
            public const string LorvivelLearnMoreLink = "LorvivelLearnMoreLink";
            
            /// <summary>
            ///   Has the name 'LorvivelManageFavoriteChannelDescription.' 
            /// </summary>
            public const string LorvivelManageFavoriteChannelDescription = "LorvivelManageFavoriteChannelDescription";
            
            /// <summary>
            ///   Has the name 'LorvivelManageFavoriteChannelTitle.' 
            /// </summary>
            public const string LorvivelManageFavoriteChannelTitle = "LorvivelManageFavoriteChannelTitle";
            
            /// <summary>
            ///   Has the name 'LorvivelManageFavQuickTipsHelpDocument.' 
            /// </summary>
            public const string LorvivelManageFavQuickTipsHelpDocument = "LorvivelManageFavQuickTipsHelpDocument";
            
            /// <summary>
            ///   Has the name 'LorvivelSelectDevice.' 
            /// </summary>
            public const string LorvivelSelectDevice = "LorvivelSelectDevice";
            
            /// <summary>
            ///   Has the name 'LorvivelSetupFavoriteChannelTitle.' 
            /// </summary>
            public const string LorvivelSetupFavoriteChannelTitle = "LorvivelSetupFavoriteChannelTitle";
            
            /// <summary>
            ///   Has the name 'RavenswoodManageFavQuickTipsHelpDocument.' 
            /// </summary>
            public const string RavenswoodManageFavQuickTipsHelpDocument = "RavenswoodManageFavQuickTipsHelpDocument";
            
            /// <summary>
            ///   Has the name 'RecommendationText.' 
            /// </summary>
            public const string RecommendationText = "RecommendationText";
            
            /// <summary>
            ///   Has the name 'ToAddDeviceText.' 
            /// </summary>
            public const string ToAddDeviceText = "ToAddDeviceText";
            
            /// <summary>
            ///   Has the name 'TroubleShootText.' 
            /// </summary>
            public const string TroubleShootText = "TroubleShootText";
            
            /// <summary>
            ///   Has the name 'Videos.' 
            /// </summary>
            public const string Videos = "Videos";
        }
    }
}

#pragma warning restore 1591
