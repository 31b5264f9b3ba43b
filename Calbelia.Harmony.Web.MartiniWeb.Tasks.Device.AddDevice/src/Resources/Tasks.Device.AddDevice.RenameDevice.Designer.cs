namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources
{
    using System;
    using System.ComponentModel;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

    /// <summary>
    /// This class is auto-generated. Do not attempt to edit
    /// This class is a lookup for resource files. It associated a Language/Region specific string with an Attribute.
    /// </summary>

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Device_AddDevice_RenameDevice : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
    {
        #region Fields
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;
        #endregion
        
        #region Public class to hold the names of each of the attributes
        public class ResourceNames
        {
        
            public const string BackText = "BackText";
        
            public const string CancelText = "CancelText";
        
            public const string ConditionText = "ConditionText";
        
            public const string ConditionZoneText = "ConditionZoneText";
        
            public const string CreateCustomNameText = "CreateCustomNameText";
        
            public const string FinishText = "FinishText";
        
            public const string NextText = "NextText";
        
            public const string NotEmptyText = "NotEmptyText";
        
            public const string NotEmptyZoneText = "NotEmptyZoneText";
        
            public const string QuestionText = "QuestionText";
        
            public const string RenameText1 = "RenameText1";
        
            public const string RenameText2 = "RenameText2";
        }
        #endregion

        #region Constructors

        public Tasks_Device_AddDevice_RenameDevice()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Object used for internal synchronization
        /// </summary>
        public static object InternalSyncObject
        {
            get
            {
                if (Tasks_Device_AddDevice_RenameDevice._internalSyncObject == null)
                {
                    System.Threading.Interlocked.CompareExchange(ref Tasks_Device_AddDevice_RenameDevice._internalSyncObject, new object(), null);
                }

                return Tasks_Device_AddDevice_RenameDevice._internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        /// <seealso cref="T:System.Resources.ResourceManager"/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(_resourceManager, null))
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try 
                    {
                        if (ReferenceEquals(_resourceManager, null))
                        {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.RenameDevice", typeof(Tasks_Device_AddDevice_RenameDevice).Assembly));
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        /// <seealso cref="P:System.Threading.Thread.CurrentUICulture"/>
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
        
        public static string BackText
        {
            get
            {
                return ResourceManager.GetString("BackText", _resourceCulture);
            }
        }
        
        public static string CancelText
        {
            get
            {
                return ResourceManager.GetString("CancelText", _resourceCulture);
            }
        }
        
        public static string ConditionText
        {
            get
            {
                return ResourceManager.GetString("ConditionText", _resourceCulture);
            }
        }
        
        public static string ConditionZoneText
        {
            get
            {
                return ResourceManager.GetString("ConditionZoneText", _resourceCulture);
            }
        }
        
        public static string CreateCustomNameText
        {
            get
            {
                return ResourceManager.GetString("CreateCustomNameText", _resourceCulture);
            }
        }
        
        public static string FinishText
        {
            get
            {
                return ResourceManager.GetString("FinishText", _resourceCulture);
            }
        }
        
        public static string NextText
        {
            get
            {
                return ResourceManager.GetString("NextText", _resourceCulture);
            }
        }
        
        public static string NotEmptyText
        {
            get
            {
                return ResourceManager.GetString("NotEmptyText", _resourceCulture);
            }
        }
        
        public static string NotEmptyZoneText
        {
            get
            {
                return ResourceManager.GetString("NotEmptyZoneText", _resourceCulture);
            }
        }
        
        public static string QuestionText
        {
            get
            {
                return ResourceManager.GetString("QuestionText", _resourceCulture);
            }
        }
        
        public static string RenameText1
        {
            get
            {
                return ResourceManager.GetString("RenameText1", _resourceCulture);
            }
        }
        
        public static string RenameText2
        {
            get
            {
                return ResourceManager.GetString("RenameText2", _resourceCulture);
            }
        }
        #endregion

        #region Methods

        public override void ResourceUpdated()
        {
            base.RaisePropertyChanged(
                ResourceNames.BackText,
                ResourceNames.CancelText,
                ResourceNames.ConditionText,
                ResourceNames.CreateCustomNameText,
                ResourceNames.FinishText,
                ResourceNames.NextText,
                ResourceNames.NotEmptyText,
                ResourceNames.QuestionText,
                ResourceNames.RenameText1,
                ResourceNames.RenameText2,
                ResourceNames.ConditionZoneText,
                ResourceNames.NotEmptyZoneText);
        }
        #endregion
    }
}
