namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    
    public class Tasks_Dashboard_Main_SettingsControl : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Dashboard_Main_SettingsControl() {
        }
        
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    lock (InternalSyncObject)
                    {
                        if ((_resourceManager == null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks.Dashboard.Main.SettingsControl", typeof(Tasks_Dashboard_Main_SettingsControl).Assembly));
                        }
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        public static string ChangeRoomInfoForSprite {
            get {
                return ResourceManager.GetString("ChangeRoomInfoForSprite", _resourceCulture);
            }
        }
        
        public static string ChangeRoomLinkForSprite {
            get {
                return ResourceManager.GetString("ChangeRoomLinkForSprite", _resourceCulture);
            }
        }
        
        public static string ChangeWiFiForSprite {
            get {
                return ResourceManager.GetString("ChangeWiFiForSprite", _resourceCulture);
            }
        }
        
        public static string ChangeWiFiInfoForSprite {
            get {
                return ResourceManager.GetString("ChangeWiFiInfoForSprite", _resourceCulture);
            }
        }
        
        public static string DeleteConfirmationTitle {
            get {
                return ResourceManager.GetString("DeleteConfirmationTitle", _resourceCulture);
            }
        }
        
        public static string DeleteRemoteHeader {
            get {
                return ResourceManager.GetString("DeleteRemoteHeader", _resourceCulture);
            }
        }
        
        public static string DeleteRemoteTitleText {
            get {
                return ResourceManager.GetString("DeleteRemoteTitleText", _resourceCulture);
            }
        }
        
        public static string DownloadAppInfoForSprite {
            get {
                return ResourceManager.GetString("DownloadAppInfoForSprite", _resourceCulture);
            }
        }
        
        public static string DownloadHarmonyAppDesc {
            get {
                return ResourceManager.GetString("DownloadHarmonyAppDesc", _resourceCulture);
            }
        }
        
        public static string HarmonyAppText {
            get {
                return ResourceManager.GetString("HarmonyAppText", _resourceCulture);
            }
        }
        
        public static string HomeControlHarmonyAppText {
            get {
                return ResourceManager.GetString("HomeControlHarmonyAppText", _resourceCulture);
            }
        }
        
        public static string HubAssignmentLink {
            get {
                return ResourceManager.GetString("HubAssignmentLink", _resourceCulture);
            }
        }
        
        public static string PairYourRemote {
            get {
                return ResourceManager.GetString("PairYourRemote", _resourceCulture);
            }
        }
        
        public static string PairYourRemoteLinkDesc {
            get {
                return ResourceManager.GetString("PairYourRemoteLinkDesc", _resourceCulture);
            }
        }
        
        public static string PairingInforForSprite {
            get {
                return ResourceManager.GetString("PairingInforForSprite", _resourceCulture);
            }
        }
        
        public static string PairingLinkForSprite {
            get {
                return ResourceManager.GetString("PairingLinkForSprite", _resourceCulture);
            }
        }
        
        public static string RemoteAndHubAssignmentLink {
            get {
                return ResourceManager.GetString("RemoteAndHubAssignmentLink", _resourceCulture);
            }
        }
        
        public static string RemoteFirmwareUpdateText {
            get {
                return ResourceManager.GetString("RemoteFirmwareUpdateText", _resourceCulture);
            }
        }
        
        public static string RemoveHubFromAccountInfoForSprite {
            get {
                return ResourceManager.GetString("RemoveHubFromAccountInfoForSprite", _resourceCulture);
            }
        }
        
        public static string RemoveRemoteLink {
            get {
                return ResourceManager.GetString("RemoveRemoteLink", _resourceCulture);
            }
        }
        
        public static string RemoveRemoteLinkDesc {
            get {
                return ResourceManager.GetString("RemoveRemoteLinkDesc", _resourceCulture);
            }
        }
        
        public static string RemoveRemoteLinkforupgrade {
            get {
                return ResourceManager.GetString("RemoveRemoteLinkforupgrade", _resourceCulture);
            }
        }
        
        public static string RenameYourHarmonyLink {
            get {
                return ResourceManager.GetString("RenameYourHarmonyLink", _resourceCulture);
            }
        }
        
        public static string RenameYourHarmonyLinkDesc {
            get {
                return ResourceManager.GetString("RenameYourHarmonyLinkDesc", _resourceCulture);
            }
        }
        
        public static string RepairYourHarmonyLink {
            get {
                return ResourceManager.GetString("RepairYourHarmonyLink", _resourceCulture);
            }
        }
        
        public static string RepairYourHarmonyLinkDesc {
            get {
                return ResourceManager.GetString("RepairYourHarmonyLinkDesc", _resourceCulture);
            }
        }
        
        public static string ReplaceLinkForSprite {
            get {
                return ResourceManager.GetString("ReplaceLinkForSprite", _resourceCulture);
            }
        }
        
        public static string ReplaceLinkForStandalonePimento {
            get {
                return ResourceManager.GetString("ReplaceLinkForStandalonePimento", _resourceCulture);
            }
        }
        
        public static string ReplaceLinkForStandalonePimentoDesc {
            get {
                return ResourceManager.GetString("ReplaceLinkForStandalonePimentoDesc", _resourceCulture);
            }
        }
        
        public static string ReplaceLinkInforForSprite {
            get {
                return ResourceManager.GetString("ReplaceLinkInforForSprite", _resourceCulture);
            }
        }
        
        public static string ReplaceYourPimento {
            get {
                return ResourceManager.GetString("ReplaceYourPimento", _resourceCulture);
            }
        }
        
        public static string ReplaceYourPimentoLinkDesc {
            get {
                return ResourceManager.GetString("ReplaceYourPimentoLinkDesc", _resourceCulture);
            }
        }
        
        public static string SetRemoteLanguageLinkDescText {
            get {
                return ResourceManager.GetString("SetRemoteLanguageLinkDescText", _resourceCulture);
            }
        }
        
        public static string SetRemoteLanguageLinkText {
            get {
                return ResourceManager.GetString("SetRemoteLanguageLinkText", _resourceCulture);
            }
        }
        
        public static string SetRemoteTimeZoneLinkDescText {
            get {
                return ResourceManager.GetString("SetRemoteTimeZoneLinkDescText", _resourceCulture);
            }
        }
        
        public static string SetTimeZoneLinkText {
            get {
                return ResourceManager.GetString("SetTimeZoneLinkText", _resourceCulture);
            }
        }
    }
}
