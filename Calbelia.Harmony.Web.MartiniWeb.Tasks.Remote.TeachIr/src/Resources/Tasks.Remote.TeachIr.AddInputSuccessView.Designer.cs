namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Resources {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Remote_TeachIr_AddInputSuccessView : Web.Library.WFM.Silverlight.Localization.ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Tasks_Remote_TeachIr_AddInputSuccessView() : 
                base() {
        }

        #region Object Members
	
        public static object InternalSyncObject
        {
	        get 
	        {
		        if (_internalSyncObject == null) 
		        {
			        System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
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
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Resources.Tasks.Remote.TeachIr.AddInputSuccessView", typeof(Tasks_Remote_TeachIr_AddInputSuccessView).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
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
        #endregion
        
        #region Class ResourceNames
        public partial class  ResourceNames {
            
            public const string BackButtonText = "BackButtonText";
            
            public const string CancelButtonText = "CancelButtonText";
            
            public const string FinishButtonText = "FinishButtonText";
            
            public const string FinishTextForInput = "FinishTextForInput";
            
            public const string FinishTextForReplacement = "FinishTextForReplacement";
            
            public const string SuccessfulInputMessageText = "SuccessfulInputMessageText";
            
            public const string SuccessfulMessageText = "SuccessfulMessageText";
            
            public const string TitleCommand = "TitleCommand";
            
            public const string TitleInput = "TitleInput";
        }
        #endregion
        
        #region Static Members
        public static string BackButtonText {
            get {
                return ResourceManager.GetString("BackButtonText", _resourceCulture);
            }
        }
        
        public static string CancelButtonText {
            get {
                return ResourceManager.GetString("CancelButtonText", _resourceCulture);
            }
        }
        
        public static string FinishButtonText {
            get {
                return ResourceManager.GetString("FinishButtonText", _resourceCulture);
            }
        }
        
        public static string FinishTextForInput {
            get {
                return ResourceManager.GetString("FinishTextForInput", _resourceCulture);
            }
        }
        
        public static string FinishTextForReplacement {
            get {
                return ResourceManager.GetString("FinishTextForReplacement", _resourceCulture);
            }
        }
        
        public static string SuccessfulInputMessageText {
            get {
                return ResourceManager.GetString("SuccessfulInputMessageText", _resourceCulture);
            }
        }
        
        public static string SuccessfulMessageText {
            get {
                return ResourceManager.GetString("SuccessfulMessageText", _resourceCulture);
            }
        }
        
        public static string TitleCommand {
            get {
                return ResourceManager.GetString("TitleCommand", _resourceCulture);
            }
        }
        
        public static string TitleInput {
            get {
                return ResourceManager.GetString("TitleInput", _resourceCulture);
            }
        }
        #endregion
        
        #region Resource Methods
        public override void ResourceUpdated() {
            RaisePropertyChanged(ResourceNames.BackButtonText, ResourceNames.CancelButtonText, ResourceNames.FinishButtonText, ResourceNames.FinishTextForInput, ResourceNames.FinishTextForReplacement, ResourceNames.SuccessfulInputMessageText, ResourceNames.SuccessfulMessageText, ResourceNames.TitleCommand, ResourceNames.TitleInput);
        }
        
        public static string SuccessfulInputMessageTextFormat(object arg0) {
            return string.Format(_resourceCulture, SuccessfulInputMessageText, arg0);
        }
        
        public static string SuccessfulMessageTextFormat(object arg0) {
            return string.Format(_resourceCulture, SuccessfulMessageText, arg0);
        }
        
        public static string TitleCommandFormat(object arg0) {
            return string.Format(_resourceCulture, TitleCommand, arg0);
        }
        
        public static string TitleInputFormat(object arg0) {
            return string.Format(_resourceCulture, TitleInput, arg0);
        }
        #endregion
    }
}
