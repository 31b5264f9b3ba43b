#pragma warning disable 1591
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Device_AddDevice_DeviceSettingsView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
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
                                    "evice.DeviceSettingsView", typeof(Tasks_Device_AddDevice_DeviceSettingsView).Assembly);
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
        ///   Looks up a localized string similar to Set command repeats.
        /// </summary>
        public static string DevicecommandrepeatsDescription
        {
            get
            {
                return ResourceManager.GetString("DevicecommandrepeatsDescription", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Command Repeats.
        /// </summary>
        public static string DevicecommandrepeatsTitle
        {
            get
            {
                return ResourceManager.GetString("DevicecommandrepeatsTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configure delays to be used with this device.  These delays can also be configured at activity setup.  Some devices require a longer delay between commands than others.  If you notice that a device is missing commands, you may need to increase this additional device delay.
        /// </summary>
        public static string DeviceDelaySettingsDescription
        {
            get
            {
                return ResourceManager.GetString("DeviceDelaySettingsDescription", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device delay settings.
        /// </summary>
        public static string DeviceDelaySettingsTitle
        {
            get
            {
                return ResourceManager.GetString("DeviceDelaySettingsTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configure device IR language.
        /// </summary>
        public static string DeviceIRLangSettingsDescription
        {
            get
            {
                return ResourceManager.GetString("DeviceIRLangSettingsDescription", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device IR Language Settings.
        /// </summary>
        public static string DeviceIRLangSettingsTitle
        {
            get
            {
                return ResourceManager.GetString("DeviceIRLangSettingsTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Optional Device Settings.
        /// </summary>
        public static string HeaderText
        {
            get
            {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Support/DeviceSettingsView.htm.
        /// </summary>
        public static string HelpDocument
        {
            get
            {
                return ResourceManager.GetString("HelpDocument", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Learn More.
        /// </summary>
        public static string HelpLabel
        {
            get
            {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configure device input for this device. Input configuration should be setup before adding a device to any activities.
        /// </summary>
        public static string InputSettingsDescription
        {
            get
            {
                return ResourceManager.GetString("InputSettingsDescription", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device Input Settings.
        /// </summary>
        public static string InputSettingsTitle
        {
            get
            {
                return ResourceManager.GetString("InputSettingsTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Make a selection below to continue or select &quot;Finish&quot; to add your device.
        /// </summary>
        public static string MakeSelection
        {
            get
            {
                return ResourceManager.GetString("MakeSelection", _resourceCulture);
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
        ///   Looks up a localized string similar to Configure the power settings for this device. Power On or Off commands need to be set up in order to configure an &quot;off&quot; activity. If you do not configure power on/off commands now you can still add additional buttons for one-touch off activities by adding the command to your Add-on devices (A/V) using the &quot;Add command&quot; button.
        /// </summary>
        public static string PowerSettingsDescription
        {
            get
            {
                return ResourceManager.GetString("PowerSettingsDescription", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device Power Settings.
        /// </summary>
        public static string PowerSettingsTitle
        {
            get
            {
                return ResourceManager.GetString("PowerSettingsTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You may want to verify the following settings before adding your device.
        /// </summary>
        public static string SubTitle
        {
            get
            {
                return ResourceManager.GetString("SubTitle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Call back method when culture changes
        /// </summary>
        public override void ResourceUpdated()
        {
            this.RaisePropertyChanged(new String[] { "BackButton", "CancelButton", "DevicecommandrepeatsDescription", "DevicecommandrepeatsTitle", "DeviceDelaySettingsDescription", "DeviceDelaySettingsTitle", "DeviceIRLangSettingsDescription", "DeviceIRLangSettingsTitle", "HeaderText", "HelpDocument", "HelpLabel", "InputSettingsDescription", "InputSettingsTitle", "MakeSelection", "NextButton", "PowerSettingsDescription", "PowerSettingsTitle", "SubTitle" });
        }


        /// <summary>
        ///   This class defines constants to avoids usage of string literals in code
        /// </summary>
        public class ResourceNames
        {
            public const string BackButton = "BackButton";
            public const string CancelButton = "CancelButton";
            public const string DevicecommandrepeatsDescription = "DevicecommandrepeatsDescription";
            public const string DevicecommandrepeatsTitle = "DevicecommandrepeatsTitle";
            public const string DeviceDelaySettingsDescription = "DeviceDelaySettingsDescription";
            public const string DeviceDelaySettingsTitle = "DeviceDelaySettingsTitle";
            public const string DeviceIRLangSettingsDescription = "DeviceIRLangSettingsDescription";
            public const string DeviceIRLangSettingsTitle = "DeviceIRLangSettingsTitle";
            public const string HeaderText = "HeaderText";
            public const string HelpDocument = "HelpDocument";
            public const string HelpLabel = "HelpLabel";
            public const string InputSettingsDescription = "InputSettingsDescription";
            public const string InputSettingsTitle = "InputSettingsTitle";
            public const string MakeSelection = "MakeSelection";
            public const string NextButton = "NextButton";
            public const string PowerSettingsDescription = "PowerSettingsDescription";
            public const string PowerSettingsTitle = "PowerSettingsTitle";
            public const string SubTitle = "SubTitle";
        }
    }
}
#pragma warning restore 1591
