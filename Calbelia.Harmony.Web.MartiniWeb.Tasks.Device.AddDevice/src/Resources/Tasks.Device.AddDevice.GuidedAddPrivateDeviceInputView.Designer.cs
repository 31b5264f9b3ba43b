#pragma warning disable 1591
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Device_AddDevice_GuidedAddPrivateDeviceInputView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
    {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;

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
                    // create a mini lock and recheck
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if ((_resourceManager == null))
                        {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddD" +
                                    "evice.GuidedAddPrivateDeviceInputView", typeof(Tasks_Device_AddDevice_GuidedAddPrivateDeviceInputView).Assembly);
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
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

        public static object InternalSyncObject
        {
            get
            {
                if ((_internalSyncObject == null))
                {
                    // Interlocked is overkill for an assignment, but is a good pattern to follow for full locks
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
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

        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        /// <summary>
        ///   Looks up a localized string similar to BACK.
        /// </summary>
        public static string BackButton
        {
            get
            {
                return ResourceManager.GetString("BackButton", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CANCEL.
        /// </summary>
        public static string CancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelButton", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DO NOT CANCEL.
        /// </summary>
        public static string CancelConfirmationDoNotCancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationDoNotCancelButton", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to YES, PROCEED WITH CANCEL.
        /// </summary>
        public static string CancelConfirmationProceedWithCancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationProceedWithCancelButton", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You are about to cancel setting up your device.  This means that any work will not be saved.
        /// </summary>
        public static string CancelConfirmationSubTitle1
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationSubTitle1", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you wish to proceed with this action and cancel adding a new device?.
        /// </summary>
        public static string CancelConfirmationSubTitle2
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationSubTitle2", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Are You Sure?.
        /// </summary>
        public static string CancelConfirmationTitle
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Learning Private/Custom commands.
        /// </summary>
        public static string HeaderText
        {
            get
            {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Support/GuidedAddPrivateDeviceInputView.htm.
        /// </summary>
        public static string HelpDocument
        {
            get
            {
                return ResourceManager.GetString("HelpDocument", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string HelpLabel
        {
            get
            {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 2. Point your device&apos;s original remote control unit to Harmony Ultimate and press the button you wish to learn as a custom / private command.
        ///
        ///3. When finished, select &quot;NEXT&quot; to continue.
        ///
        ///4. The custom button will be shown in the top right corner of your display under &quot;Selected device&quot; and a page with additional teaching tips will be shown.
        /// </summary>
        public static string InputSettingsTitle
        {
            get
            {
                return ResourceManager.GetString("InputSettingsTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NEXT.
        /// </summary>
        public static string NextButton
        {
            get
            {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Call back method when culture changes
        /// </summary>
        public override void ResourceUpdated()
        {
            this.RaisePropertyChanged(new String[] { "BackButton", "CancelButton", "CancelConfirmationDoNotCancelButton", "CancelConfirmationProceedWithCancelButton", "CancelConfirmationSubTitle1", "CancelConfirmationSubTitle2", "CancelConfirmationTitle", "HeaderText", "HelpDocument", "HelpLabel", "InputSettingsTitle", "NextButton" });
        }


        /// <summary>
        ///   This class defines constants to avoids usage of string literals in code
        /// </summary>
        public class ResourceNames
        {
            public const string BackButton = "BackButton";
            public const string CancelButton = "CancelButton";
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
            public const string HeaderText = "HeaderText";
            public const string HelpDocument = "HelpDocument";
            public const string HelpLabel = "HelpLabel";
            public const string InputSettingsTitle = "InputSettingsTitle";
            public const string NextButton = "NextButton";
        }
    }
}
#pragma warning restore 1591
