using System;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources
{
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Remote_RemoteSync_RemoteSyncCompletedView : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject {
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Tasks_Remote_RemoteSync_RemoteSyncCompletedView() {
        }
        
        public static object InternalSyncObject {
            get {
                if ((Tasks_Remote_RemoteSync_RemoteSyncCompletedView._internalSyncObject == null)) {
                    object objectToBeUsedForSynchronization = new object();
                    global::System.Threading.Interlocked.CompareExchange(ref Tasks_Remote_RemoteSync_RemoteSyncCompletedView._internalSyncObject, objectToBeUsedForSynchronization, null);
                }
                return Tasks_Remote_RemoteSync_RemoteSyncCompletedView._internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(Tasks_Remote_RemoteSync_RemoteSyncCompletedView._resourceManager, null)) {
                    System.Threading.Monitor.Enter(Tasks_Remote_RemoteSync_RemoteSyncCompletedView.InternalSyncObject);
                    try {                        
                        if (object.ReferenceEquals(Tasks_Remote_RemoteSync_RemoteSyncCompletedView._resourceManager, null)) {
                            System.Threading.Interlocked.Exchange(ref Tasks_Remote_RemoteSync_RemoteSyncCompletedView._resourceManager, new System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks.Remote.RemoteS" +
                                        "ync.RemoteSyncCompletedView", typeof(Tasks_Remote_RemoteSync_RemoteSyncCompletedView).Assembly));
                        }
                    }
                    finally {
                        System.Threading.Monitor.Exit(Tasks_Remote_RemoteSync_RemoteSyncCompletedView.InternalSyncObject);
                    }
                }
                return Tasks_Remote_RemoteSync_RemoteSyncCompletedView._resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return Tasks_Remote_RemoteSync_RemoteSyncCompletedView._resourceCulture;
            }
            set {
                Tasks_Remote_RemoteSync_RemoteSyncCompletedView._resourceCulture = value;
            }
        }

        public static string BodyText1 {
            get {
                return ResourceManager.GetString("BodyText1", _resourceCulture);
            }
        }

        public static string BodyText2 {
            get {
                return ResourceManager.GetString("BodyText2", _resourceCulture);
            }
        }

        public static string HowToVideoUrl {
            get {
                return ResourceManager.GetString("HowToVideoUrl", _resourceCulture);
            }
        }

        public static string OkButtonText {
            get {
                return ResourceManager.GetString("OkButtonText", _resourceCulture);
            }
        }

        public static string ReturnAnytime {
            get {
                return ResourceManager.GetString("ReturnAnytime", _resourceCulture);
            }
        }

        public static string Title {
            get {
                return ResourceManager.GetString("Title", _resourceCulture);
            }
        }

        public static string VideoHowTo {
            get {
                return ResourceManager.GetString("VideoHowTo", _resourceCulture);
            }
        }

        public static string VideoWatch {
            get {
                return ResourceManager.GetString("VideoWatch", _resourceCulture);
            }
        }

        /// <summary>
        /// This method is invoked when a subsequent call to a property will return a new value because the underlying resource has been changed.
        /// </summary>
        public override void ResourceUpdated() {
            this.RaisePropertyChanged(ResourceNames.BodyText1, ResourceNames.BodyText2, ResourceNames.HowToVideoUrl, ResourceNames.OkButtonText, ResourceNames.ReturnAnytime, ResourceNames.Title, ResourceNames.VideoHowTo, ResourceNames.VideoWatch);
        }

        public static String HowToVideoUrlFormat(Object arg0, Object arg1) {
            return string.Format(_resourceCulture, HowToVideoUrl, new object[] {
                    arg0,
                    arg1});
        }
        /// <summary>
        /// Class providing the strongly typed resource names for the parent resource object.
        /// </summary>
        public class ResourceNames {
            public const string BodyText1 = "BodyText1";
            
            public const string BodyText2 = "BodyText2";
            
            public const string HowToVideoUrl = "HowToVideoUrl";
            
            public const string OkButtonText = "OkButtonText";
            
            public const string ReturnAnytime = "ReturnAnytime";
            
            public const string Title = "Title";
            
            public const string VideoHowTo = "VideoHowTo";
            
            public const string VideoWatch = "VideoWatch";
        }
    }
}
