/*
 * Exposes a second embedded resource table as static string properties, with a lock-guarded lazy
 * ResourceManager and a change-notification hook. The first ResourceManager read locks on a lazily
 * created sync object and builds the manager at most once. Every property then calls GetString
 * with its key and the shared culture field. Three Format helpers substitute one argument into a
 * looked-up template. ResourceUpdated hands the name of every string property, taken from the
 * nested ResourceNames constants, to the inherited RaisePropertyChanged.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources
{
    
    /// <summary>
    /// Derives from ResourceObject, and RaisePropertyChanged is the only inherited member used
    /// here; all lookup members remain static.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Dashboard_Main_RemoteToolbarUserControl : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
    {
        private static global::System.Resources.ResourceManager _resourceManager;
        /// <summary>
        /// Lock object used while creating the manager; it is null until InternalSyncObject first
        /// runs.
        /// </summary>
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public Tasks_Dashboard_Main_RemoteToolbarUserControl()
        {
        }
        
        public static object InternalSyncObject
        {
            get
            {
                if ((_internalSyncObject == null))
                {
                    // CompareExchange stores the new object only if the field is still null. When
                    // two threads race, both return the object that won, and the other new object
                    // is dropped.
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((_resourceManager == null))
                {
                    // The outer null check lets reads after creation skip the lock. The inner
                    // check under the lock stops a thread that waited here from building a second
                    // manager.
                    global::System.Threading.Monitor.Enter(Tasks_Dashboard_Main_RemoteToolbarUserControl.InternalSyncObject);
                    try
                    {
                        if ((_resourceManager == null))
                        {
                            // Interlocked.Exchange writes the finished manager with a full fence,
                            // so a thread that sees it as non-null through the unlocked outer
                            // check sees a fully constructed object. The two literals are joined
                            // at compile time into one base name, which must match the embedded
                            // resource's manifest name.
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks.Dashboard" +
                                            ".Main.RemoteToolbarUserControl", typeof(Tasks_Dashboard_Main_RemoteToolbarUserControl).Assembly));
                        }
                    }
                    finally
                    {
                        // Placed in finally so the lock is released even if constructing the
                        // manager throws; the next read then tries again.
                        global::System.Threading.Monitor.Exit(Tasks_Dashboard_Main_RemoteToolbarUserControl.InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                // Used both for lookups and as the format provider in the Format helpers. When it
                // is null, lookups use CurrentUICulture but formatting uses the thread's
                // CurrentCulture, and the two can differ.
                _resourceCulture = value;
            }
        }
        
        public static string ChangesMade
        {
            get
            {
                return ResourceManager.GetString("ChangesMade", _resourceCulture);
            }
        }
        
        public static string ChangesMade_HarmonyLink
        {
            get
            {
                return ResourceManager.GetString("ChangesMade_HarmonyLink", _resourceCulture);
            }
        }
        
        public static string HarmonyLinkLearnMoreLink
        {
            get
            {
                return ResourceManager.GetString("HarmonyLinkLearnMoreLink", _resourceCulture);
            }
        }
        
        public static string HarmonyLinkSyncQuickTipsHelpDocument
        {
            get
            {
                return ResourceManager.GetString("HarmonyLinkSyncQuickTipsHelpDocument", _resourceCulture);
            }
        }
        
        public static string InSync
        {
            get
            {
                return ResourceManager.GetString("InSync", _resourceCulture);
            }
        }
        
        public static string LastSync
        {
            get
            {
                return ResourceManager.GetString("LastSync", _resourceCulture);
            }
        }
        
        public static string MinsText
        {
            get
            {
                return ResourceManager.GetString("MinsText", _resourceCulture);
            }
        }
        
        public static string NoAccountChanges
        {
            get
            {
                return ResourceManager.GetString("NoAccountChanges", _resourceCulture);
            }
        }
        
        public static string RemoteIsConnected
        {
            get
            {
                return ResourceManager.GetString("RemoteIsConnected", _resourceCulture);
            }
        }
        
        public static string RemoteIsConnected_HarmonyLink
        {
            get
            {
                return ResourceManager.GetString("RemoteIsConnected_HarmonyLink", _resourceCulture);
            }
        }
        
        public static string SelectSyncRemote
        {
            get
            {
                return ResourceManager.GetString("SelectSyncRemote", _resourceCulture);
            }
        }
        
        public static string Sync
        {
            get
            {
                return ResourceManager.GetString("Sync", _resourceCulture);
            }
        }
        
        public static string SyncNeededTooltip
        {
            get
            {
                return ResourceManager.GetString("SyncNeededTooltip", _resourceCulture);
            }
        }
        
        public static string SyncNeededTooltip_HarmonyLink
        {
            get
            {
                return ResourceManager.GetString("SyncNeededTooltip_HarmonyLink", _resourceCulture);
            }
        }
        
        public static string SyncNeededTooltip_HarmonyTouch
        {
            get
            {
                return ResourceManager.GetString("SyncNeededTooltip_HarmonyTouch", _resourceCulture);
            }
        }
        
        public static string SyncRemote
        {
            get
            {
                return ResourceManager.GetString("SyncRemote", _resourceCulture);
            }
        }
        
        public static string SyncRemoteTooltip
        {
            get
            {
                return ResourceManager.GetString("SyncRemoteTooltip", _resourceCulture);
            }
        }
        
        public static string TodayText
        {
            get
            {
                return ResourceManager.GetString("TodayText", _resourceCulture);
            }
        }
        
        public static string ZeroDevicesText
        {
            get
            {
                return ResourceManager.GetString("ZeroDevicesText", _resourceCulture);
            }
        }
        
        public static string HubModeToolTipText
        {
            get
            {
                return ResourceManager.GetString("HubModeToolTipText", _resourceCulture);
            }
        }
        
        public override void ResourceUpdated()
        {
            // Passes the names of all twenty string properties in one call. The Format helpers are
            // methods, not properties, so they are not listed. A new string property needs its
            // ResourceNames constant added to this call too, or ResourceUpdated will not report
            // it.
            this.RaisePropertyChanged(ResourceNames.ChangesMade, ResourceNames.ChangesMade_HarmonyLink, ResourceNames.HarmonyLinkLearnMoreLink, ResourceNames.HarmonyLinkSyncQuickTipsHelpDocument, ResourceNames.InSync, ResourceNames.LastSync, ResourceNames.MinsText, ResourceNames.NoAccountChanges, 
                    ResourceNames.RemoteIsConnected, ResourceNames.RemoteIsConnected_HarmonyLink, ResourceNames.SelectSyncRemote, ResourceNames.Sync, ResourceNames.SyncNeededTooltip, ResourceNames.SyncNeededTooltip_HarmonyLink, ResourceNames.SyncNeededTooltip_HarmonyTouch, ResourceNames.SyncRemote, 
                    ResourceNames.SyncRemoteTooltip, ResourceNames.TodayText, ResourceNames.ZeroDevicesText, ResourceNames.HubModeToolTipText);
        }
        
        public static string MinsTextFormat(object arg0)
        {
            // Looks up the template, then substitutes arg0 for {0}. Example: a template "{0} x"
            // with arg0 = 5 gives "5 x". A template that refers to {1} throws FormatException, and
            // a missing key yields a null template and an ArgumentNullException.
            return string.Format(_resourceCulture, MinsText, arg0);
        }
        
        public static string SelectSyncRemoteFormat(object arg0)
        {
            return string.Format(_resourceCulture, SelectSyncRemote, arg0);
        }
        
        public static string TodayTextFormat(object arg0)
        {
            // arg0 is formatted with culture conventions, so for a number or DateTime the output
            // depends on _resourceCulture, or on CurrentCulture when that field is null.
            return string.Format(_resourceCulture, TodayText, arg0);
        }
        
        /// <summary>
        /// Constant keys equal to the property names. Because they are const, their values are
        /// copied into any calling assembly at compile time, so changing one requires those callers
        /// to be rebuilt.
        /// </summary>
        public class ResourceNames
        {
            
            public const string ChangesMade = "ChangesMade";
            
            public const string ChangesMade_HarmonyLink = "ChangesMade_HarmonyLink";
            
            public const string HarmonyLinkLearnMoreLink = "HarmonyLinkLearnMoreLink";
            
            public const string HarmonyLinkSyncQuickTipsHelpDocument = "HarmonyLinkSyncQuickTipsHelpDocument";
            
            public const string InSync = "InSync";
            
            public const string LastSync = "LastSync";
            
            public const string MinsText = "MinsText";
            
            public const string NoAccountChanges = "NoAccountChanges";
            
            public const string RemoteIsConnected = "RemoteIsConnected";
            
            public const string RemoteIsConnected_HarmonyLink = "RemoteIsConnected_HarmonyLink";
            
            public const string SelectSyncRemote = "SelectSyncRemote";
            
            public const string Sync = "Sync";
            
            public const string SyncNeededTooltip = "SyncNeededTooltip";
            
            public const string SyncNeededTooltip_HarmonyLink = "SyncNeededTooltip_HarmonyLink";
            
            public const string SyncNeededTooltip_HarmonyTouch = "SyncNeededTooltip_HarmonyTouch";
            
            public const string SyncRemote = "SyncRemote";
            
            public const string SyncRemoteTooltip = "SyncRemoteTooltip";
            
            public const string TodayText = "TodayText";
            
            public const string ZeroDevicesText = "ZeroDevicesText";
            
            public const string HubModeToolTipText = "HubModeToolTipText";
        }
    }
}
