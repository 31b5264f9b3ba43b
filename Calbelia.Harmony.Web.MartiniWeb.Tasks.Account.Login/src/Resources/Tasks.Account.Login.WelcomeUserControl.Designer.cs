namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources
{
    using System;
    using System.Globalization;
    using System.Threading;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Account_Login_WelcomeUserControl : ResourceObject
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Tasks_Account_Login_WelcomeUserControl()
        {
        }

        public static Object InternalSyncObject
        {
            get
            {
                if (_internalSyncObject == null)
                {
                    Interlocked.CompareExchange(ref _internalSyncObject, new Object(), null);
                }
                return _internalSyncObject;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    lock (InternalSyncObject)
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources.Tasks.Account.Login.WelcomeUserControl", typeof(Tasks_Account_Login_WelcomeUserControl).Assembly);
                            Interlocked.Exchange(ref _resourceManager, temp);
                        }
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
                _resourceCulture = value;
            }
        }

        public static string NonSupportedDeviceText1
        {
            get
            {
                return ResourceManager.GetString("NonSupportedDeviceText1", _resourceCulture);
            }
        }

        public static string NonSupportedDeviceText2
        {
            get
            {
                return ResourceManager.GetString("NonSupportedDeviceText2", _resourceCulture);
            }
        }

        public static string WrongDeviceText2
        {
            get
            {
                return ResourceManager.GetString("WrongDeviceText2", _resourceCulture);
            }
        }

        public static string WrongMemberWebContinueLinkNoteText
        {
            get
            {
                return ResourceManager.GetString("WrongMemberWebContinueLinkNoteText", _resourceCulture);
            }
        }

        public static string WrongMemberWebText4
        {
            get
            {
                return ResourceManager.GetString("WrongMemberWebText4", _resourceCulture);
            }
        }

        public static string WrongMemeberWebText1
        {
            get
            {
                return ResourceManager.GetString("WrongMemeberWebText1", _resourceCulture);
            }
        }
    

        public static string Tasks_Account_Login_WelcomeUserControl_DeviceNotFoundText2_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_DeviceNotFoundText2_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_HarmonySmartControlDetectText2_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_HarmonySmartControlDetectText2_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_ConnectDevice_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_ConnectDevice_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertCollapsedContent1
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertCollapsedContent1", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertCollapsedContent2
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertCollapsedContent2", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertExpandedContent1
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertExpandedContent1", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertExpandedContent2
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertExpandedContent2", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertExpandedContent3
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertExpandedContent3", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertExpandedContent4
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_DuscontinuedSupportAlertExpandedContent4", _resourceCulture);
            }
        }

        public static string USIStrings_Web_common_MonitorUpdatesAlert_CollapsedContent1
        {
            get
            {
                return ResourceManager.GetString("USIStrings_Web_common_MonitorUpdatesAlert_CollapsedContent1", _resourceCulture);
            }
        }

        public static string USIStrings_Web_common_MonitorUpdatesAlert_CollapsedContent2
        {
            get
            {
                return ResourceManager.GetString("USIStrings_Web_common_MonitorUpdatesAlert_CollapsedContent2", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_WrongDeviceText1_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_WrongDeviceText1_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_WrongDeviceText2_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_WrongDeviceText2_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_WrongDeviceText3_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_WrongDeviceText3_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_WrongDeviceText4_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_WrongDeviceText4_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_RemoteDisconnectedText1_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_RemoteDisconnectedText1_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_RemoteDisconnectedText2_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_RemoteDisconnectedText2_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_DiscrepancyDetectedTitleText_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_DiscrepancyDetectedTitleText_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_WelcomeUserControl_DiscrepancyDetectedMessageText_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_WelcomeUserControl_DiscrepancyDetectedMessageText_String", _resourceCulture);
            }
        }
    }
}
