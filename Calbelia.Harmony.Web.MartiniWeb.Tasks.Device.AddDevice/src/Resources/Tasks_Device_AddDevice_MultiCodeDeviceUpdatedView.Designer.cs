namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources
{
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource getter, returning localized strings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Device_AddDevice_MultiCodeDeviceUpdatedView : global::Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
    {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject = null;
        private static global::System.Globalization.CultureInfo _resourceCulture;
      	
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
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((_resourceManager == null))
                {
                    lock (InternalSyncObject)
                    {
                        if ((_resourceManager == null))
        	            {
                            System.Threading.Interlocked.Exchange(
                                ref _resourceManager, 
                                new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.MultiCodeDeviceUpdatedView",
        		                                    typeof(Tasks_Device_AddDevice_MultiCodeDeviceUpdatedView).Assembly));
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
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finish.
        /// </summary>
        public static string FinishText
        {
            get
            {
                return ResourceManager.GetString("FinishText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SYNC COMPLETED.
        /// </summary>
        public static string HeaderText
        {
            get
            {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to THE CURRENTLY SYNCED-DOWN ACTIVITIES ARE NOW UPDATED WITH YOUR NEWLY ADDED {0}..
        /// </summary>
        public static string SyncText
        {
            get
            {
                return ResourceManager.GetString("SyncText", _resourceCulture);
            }
        }
        public static string UpdatedTextFormat(object arg0)
        {
            return string.Format(_resourceCulture, UpdatedText, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your {0} command was changed to the
        ///alternate power code that worked on your devices..
        /// </summary>
        public static string UpdatedText
        {
            get
            {
                return ResourceManager.GetString("UpdatedText", _resourceCulture);
            }
        }
    	
        #region Methods

        public override void ResourceUpdated()
        {
            RaisePropertyChanged(new string[] {
    			"FinishText", 
    			"HeaderText", 
    			"SyncText", 
                "UpdatedText" 
            });
        }

        #endregion

        #region Index Class
        public class ResourceNames
        {
            public const string FinishText = "FinishText";
            public const string HeaderText = "HeaderText";
            public const string SyncText = "SyncText";
            public const string UpdatedText = "UpdatedText"; 
        }
        #endregion
    }
}
