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
    public class Tasks_Device_AddDevice_PrivateDeviceInputMissingView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
    {
        #region Fields
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;
        #endregion
        
        #region Public class to hold the names of each of the attributes
        public class ResourceNames
        {
        
            public const string CancelButtonText = "CancelButtonText";
        
            public const string CustomerServiceContact = "CustomerServiceContact";
        
            public const string InputEmptyMsg = "InputEmptyMsg";
        
            public const string InputExistsInCommonListMsg = "InputExistsInCommonListMsg";
        
            public const string InputExistsMsg = "InputExistsMsg";
        
            public const string InputMissingMessageBody = "InputMissingMessageBody";
        
            public const string InputMissingNote = "InputMissingNote";
        
            public const string InputTextBoxTitle = "InputTextBoxTitle";
        
            public const string OKButtonText = "OKButtonText";
        
            public const string QuickTipsHelpDocument = "QuickTipsHelpDocument";
        
            public const string QuickTipsText = "QuickTipsText";
        
            public const string Title = "Title";
        }
        #endregion

        #region Constructors

        public Tasks_Device_AddDevice_PrivateDeviceInputMissingView()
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
                if (Tasks_Device_AddDevice_PrivateDeviceInputMissingView._internalSyncObject == null)
                {
                    System.Threading.Interlocked.CompareExchange(ref Tasks_Device_AddDevice_PrivateDeviceInputMissingView._internalSyncObject, new object(), null);
                }

                return Tasks_Device_AddDevice_PrivateDeviceInputMissingView._internalSyncObject;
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
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.PrivateDeviceInputMissingView", typeof(Tasks_Device_AddDevice_PrivateDeviceInputMissingView).Assembly));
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
        
        public static string CancelButtonText
        {
            get
            {
                return ResourceManager.GetString("CancelButtonText", _resourceCulture);
            }
        }
        
        public static string CustomerServiceContact
        {
            get
            {
                return ResourceManager.GetString("CustomerServiceContact", _resourceCulture);
            }
        }
        
        public static string InputEmptyMsg
        {
            get
            {
                return ResourceManager.GetString("InputEmptyMsg", _resourceCulture);
            }
        }
        
        public static string InputExistsInCommonListMsg
        {
            get
            {
                return ResourceManager.GetString("InputExistsInCommonListMsg", _resourceCulture);
            }
        }
        
        public static string InputExistsMsg
        {
            get
            {
                return ResourceManager.GetString("InputExistsMsg", _resourceCulture);
            }
        }
        
        public static string InputMissingMessageBody
        {
            get
            {
                return ResourceManager.GetString("InputMissingMessageBody", _resourceCulture);
            }
        }
        
        public static string InputMissingNote
        {
            get
            {
                return ResourceManager.GetString("InputMissingNote", _resourceCulture);
            }
        }
        
        public static string InputTextBoxTitle
        {
            get
            {
                return ResourceManager.GetString("InputTextBoxTitle", _resourceCulture);
            }
        }
        
        public static string OKButtonText
        {
            get
            {
                return ResourceManager.GetString("OKButtonText", _resourceCulture);
            }
        }
        
        public static string QuickTipsHelpDocument
        {
            get
            {
                return ResourceManager.GetString("QuickTipsHelpDocument", _resourceCulture);
            }
        }
        
        public static string QuickTipsText
        {
            get
            {
                return ResourceManager.GetString("QuickTipsText", _resourceCulture);
            }
        }
        
        public static string Title
        {
            get
            {
                return ResourceManager.GetString("Title", _resourceCulture);
            }
        }
        #endregion

        #region Methods

        public override void ResourceUpdated()
        {
            base.RaisePropertyChanged(
                ResourceNames.CancelButtonText,
                ResourceNames.CustomerServiceContact,
                ResourceNames.InputEmptyMsg,
                ResourceNames.InputExistsInCommonListMsg,
                ResourceNames.InputExistsMsg,
                ResourceNames.InputMissingMessageBody,
                ResourceNames.InputMissingNote,
                ResourceNames.InputTextBoxTitle,
                ResourceNames.OKButtonText,
                ResourceNames.QuickTipsHelpDocument,
                ResourceNames.QuickTipsText,
                ResourceNames.Title);
        }
        #endregion
    }
}
