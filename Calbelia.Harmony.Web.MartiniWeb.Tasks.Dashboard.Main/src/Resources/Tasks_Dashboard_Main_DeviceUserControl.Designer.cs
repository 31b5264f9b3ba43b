namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources {
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;
    using System.Diagnostics;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated with the DMK Software StronglyTypedResourceBuilderEx Version 2.4.0.0.
    // To add or remove a member, edit your .ResX file then rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute(@"DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Tasks_Dashboard_Main_DeviceUserControl : ResourceObject {
        
        private static ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        /// <summary>
        ///   Initializes resources.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Tasks_Dashboard_Main_DeviceUserControl() {
        }
        
        /// <summary>
        ///   Gets an object for thread locking.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    lock (InternalSyncObject) {
                        if ((_resourceManager == null)) {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources.Tasks.Dashboard.Ma" +
                                                                                                                          "in.DeviceUserControl", typeof(Tasks_Dashboard_Main_DeviceUserControl).Assembly);
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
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
        
        public static string AddFavChannelsDescription {
            get {
                return ResourceManager.GetString("AddFavChannelsDescription", _resourceCulture);
            }
        }
        
        public static string AuxMode {
            get {
                return ResourceManager.GetString("AuxMode", _resourceCulture);
            }
        }
        
        public static string Button {
            get {
                return ResourceManager.GetString("Button", _resourceCulture);
            }
        }
        
        public static string ButtonCustomizationDescription {
            get {
                return ResourceManager.GetString("ButtonCustomizationDescription", _resourceCulture);
            }
        }
        
        public static string CableMode {
            get {
                return ResourceManager.GetString("CableMode", _resourceCulture);
            }
        }
        
        public static string CreateCustomNameText {
            get {
                return ResourceManager.GetString("CreateCustomNameText", _resourceCulture);
            }
        }
        
        public static string CustomizeRemoteActionText {
            get {
                return ResourceManager.GetString("CustomizeRemoteActionText", _resourceCulture);
            }
        }
        
        public static string CustomizeRemoteActionTooltipText {
            get {
                return ResourceManager.GetString("CustomizeRemoteActionTooltipText", _resourceCulture);
            }
        }
        
        public static string DeleteDeviceActionText {
            get {
                return ResourceManager.GetString("DeleteDeviceActionText", _resourceCulture);
            }
        }
        
        public static string DeleteDeviceDescription {
            get {
                return ResourceManager.GetString("DeleteDeviceDescription", _resourceCulture);
            }
        }
        
        public static string DeviceIRLangSettingsDescription {
            get {
                return ResourceManager.GetString("DeviceIRLangSettingsDescription", _resourceCulture);
            }
        }
        
        public static string DeviceIRLangSettingsTitle {
            get {
                return ResourceManager.GetString("DeviceIRLangSettingsTitle", _resourceCulture);
            }
        }
        
        public static string DvdMode {
            get {
                return ResourceManager.GetString("DvdMode", _resourceCulture);
            }
        }
        
        public static string FavouriteChannelsActionText {
            get {
                return ResourceManager.GetString("FavouriteChannelsActionText", _resourceCulture);
            }
        }
        
        public static string FixCommandActionText {
            get {
                return ResourceManager.GetString("FixCommandActionText", _resourceCulture);
            }
        }
        
        public static string FixCommandDescription {
            get {
                return ResourceManager.GetString("FixCommandDescription", _resourceCulture);
            }
        }
        
        public static string ModeAssignmentText {
            get {
                return ResourceManager.GetString("ModeAssignmentText", _resourceCulture);
            }
        }
        
        public static string NoDevicesText {
            get {
                return ResourceManager.GetString("NoDevicesText", _resourceCulture);
            }
        }
        
        public static string NoMode {
            get {
                return ResourceManager.GetString("NoMode", _resourceCulture);
            }
        }
        
        public static string RenameText1 {
            get {
                return ResourceManager.GetString("RenameText1", _resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", _resourceCulture);
            }
        }
        
        public static string TvMode {
            get {
                return ResourceManager.GetString("TvMode", _resourceCulture);
            }
        }

        public override void ResourceUpdated() {

            base.RaisePropertyChanged(
                new String[] { "AddFavChannelsDescription"
                              ,"AuxMode"
                              ,"Button"
                              ,"ButtonCustomizationDescription"
                              ,"CableMode"
                              ,"CreateCustomNameText"
                              ,"CustomizeRemoteActionText"
                              ,"CustomizeRemoteActionTooltipText"
                              ,"DeleteDeviceActionText"
                              ,"DeleteDeviceDescription"
                              ,"DeviceIRLangSettingsDescription"
                              ,"DeviceIRLangSettingsTitle"
                              ,"DvdMode"
                              ,"FavouriteChannelsActionText"
                              ,"FixCommandActionText"
                              ,"FixCommandDescription"
                              ,"ModeAssignmentText"
                              ,"NoDevicesText"
                              ,"NoMode"
                              ,"RenameText1"
                              ,"Title"
                              ,"TvMode"                             
                              });
        }
        
        public static string ButtonFormat(object arg0) {
            return string.Format(_resourceCulture, Button, arg0);
        }
        
        public static string CreateCustomNameTextFormat(object arg0) {
            return string.Format(_resourceCulture, CreateCustomNameText, arg0);
        }

        public class ResourceNames {
            public const string AddFavChannelsDescription = "AddFavChannelsDescription";
            
            public const string AuxMode = "AuxMode";

            public const string Button = "Button";
            
            public const string ButtonCustomizationDescription = "ButtonCustomizationDescription";
            
            public const string CableMode = "CableMode";

            public const string CreateCustomNameText = "CreateCustomNameText";
            
            public const string CustomizeRemoteActionText = "CustomizeRemoteActionText";
            
            public const string CustomizeRemoteActionTooltipText = "CustomizeRemoteActionTooltipText";

            public const string DeleteDeviceActionText = "DeleteDeviceActionText";
            
            public const string DeleteDeviceDescription = "DeleteDeviceDescription";
            
            public const string DeviceIRLangSettingsDescription = "DeviceIRLangSettingsDescription";
            
            public const string DeviceIRLangSettingsTitle = "DeviceIRLangSettingsTitle";

            public const string DvdMode = "DvdMode";
            
            public const string FavouriteChannelsActionText = "FavouriteChannelsActionText";
            
            public const string FixCommandActionText = "FixCommandActionText";
            
            public const string FixCommandDescription = "FixCommandDescription";

            public const string ModeAssignmentText = "ModeAssignmentText";

            public const string NoDevicesText = "NoDevicesText";

            public const string NoMode = "NoMode";
            
            public const string RenameText1 = "RenameText1";
            
            public const string Title = "Title";

            public const string TvMode = "TvMode";
        }
    }
}
