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
    public class Tasks_Account_Login_SetupOverviewUserControl : ResourceObject
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Tasks_Account_Login_SetupOverviewUserControl()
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
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources.Tasks.Account.Login.SetupOverviewUserControl", typeof(Tasks_Account_Login_SetupOverviewUserControl).Assembly);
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

        public static string RemoteImagePath
        {
            get
            {
                return ResourceManager.GetString("RemoteImagePath", _resourceCulture);
            }
        }

        public static string Step1HarmonyTouchPlusOrSpriteText
        {
            get
            {
                return ResourceManager.GetString("Step1HarmonyTouchPlusOrSpriteText", _resourceCulture);
            }
        }

        public static string Step1KeyboardText
        {
            get
            {
                return ResourceManager.GetString("Step1KeyboardText", _resourceCulture);
            }
        }

        public static string Step1LearnMorePopupCoreText
        {
            get
            {
                return ResourceManager.GetString("Step1LearnMorePopupCoreText", _resourceCulture);
            }
        }

        public static string Step1LearnMorePopupHeaderText
        {
            get
            {
                return ResourceManager.GetString("Step1LearnMorePopupHeaderText", _resourceCulture);
            }
        }

        public static string Step1MonaeText
        {
            get
            {
                return ResourceManager.GetString("Step1MonaeText", _resourceCulture);
            }
        }

        public static string Step1OliveText
        {
            get
            {
                return ResourceManager.GetString("Step1OliveText", _resourceCulture);
            }
        }

        public static string Step1Text
        {
            get
            {
                return ResourceManager.GetString("Step1Text", _resourceCulture);
            }
        }

        public static string Step2KeyboardText
        {
            get
            {
                return ResourceManager.GetString("Step2KeyboardText", _resourceCulture);
            }
        }

        public static string Step2LearnMorePopupCoreText
        {
            get
            {
                return ResourceManager.GetString("Step2LearnMorePopupCoreText", _resourceCulture);
            }
        }

        public static string Step2LearnMorePopupCoreTextActivitiesAddon
        {
            get
            {
                return ResourceManager.GetString("Step2LearnMorePopupCoreTextActivitiesAddon", _resourceCulture);
            }
        }

        public static string Step2LearnMorePopupHeaderText
        {
            get
            {
                return ResourceManager.GetString("Step2LearnMorePopupHeaderText", _resourceCulture);
            }
        }

        public static string Step2MonaeText
        {
            get
            {
                return ResourceManager.GetString("Step2MonaeText", _resourceCulture);
            }
        }

        public static string Step2OliveText
        {
            get
            {
                return ResourceManager.GetString("Step2OliveText", _resourceCulture);
            }
        }

        public static string Step2Text
        {
            get
            {
                return ResourceManager.GetString("Step2Text", _resourceCulture);
            }
        }

        public static string Step2TextHarmony350
        {
            get
            {
                return ResourceManager.GetString("Step2TextHarmony350", _resourceCulture);
            }
        }

        public static string Step3HarmonyTouchPlusOrSpriteText
        {
            get
            {
                return ResourceManager.GetString("Step3HarmonyTouchPlusOrSpriteText", _resourceCulture);
            }
        }

        public static string Step3HarmonyTouchText
        {
            get
            {
                return ResourceManager.GetString("Step3HarmonyTouchText", _resourceCulture);
            }
        }

        public static string Step3LearnMorePopupCoreText
        {
            get
            {
                return ResourceManager.GetString("Step3LearnMorePopupCoreText", _resourceCulture);
            }
        }

        public static string Step3LearnMorePopupHeaderText
        {
            get
            {
                return ResourceManager.GetString("Step3LearnMorePopupHeaderText", _resourceCulture);
            }
        }

        public static string Step3MonaeText
        {
            get
            {
                return ResourceManager.GetString("Step3MonaeText", _resourceCulture);
            }
        }

        public static string Step3OliveText
        {
            get
            {
                return ResourceManager.GetString("Step3OliveText", _resourceCulture);
            }
        }

        public static string Step3Ravenswood
        {
            get
            {
                return ResourceManager.GetString("Step3Ravenswood", _resourceCulture);
            }
        }

        public static string Step3Text
        {
            get
            {
                return ResourceManager.GetString("Step3Text", _resourceCulture);
            }
        }

        public static string Step3TextHarmony350
        {
            get
            {
                return ResourceManager.GetString("Step3TextHarmony350", _resourceCulture);
            }
        }

        public static string Step4HarmonyTouchPlusOrSpriteText
        {
            get
            {
                return ResourceManager.GetString("Step4HarmonyTouchPlusOrSpriteText", _resourceCulture);
            }
        }

        public static string Step4HarmonyTouchText
        {
            get
            {
                return ResourceManager.GetString("Step4HarmonyTouchText", _resourceCulture);
            }
        }

        public static string Step4LearnMorePopupCoreText
        {
            get
            {
                return ResourceManager.GetString("Step4LearnMorePopupCoreText", _resourceCulture);
            }
        }

        public static string Step4LearnMorePopupHeaderText
        {
            get
            {
                return ResourceManager.GetString("Step4LearnMorePopupHeaderText", _resourceCulture);
            }
        }

        public static string Step4MonaeText
        {
            get
            {
                return ResourceManager.GetString("Step4MonaeText", _resourceCulture);
            }
        }

        public static string Step4Text
        {
            get
            {
                return ResourceManager.GetString("Step4Text", _resourceCulture);
            }
        }

        public static string Step4TextHarmony350
        {
            get
            {
                return ResourceManager.GetString("Step4TextHarmony350", _resourceCulture);
            }
        }

        public static string Step5HarmonyTouchPlusText
        {
            get
            {
                return ResourceManager.GetString("Step5HarmonyTouchPlusText", _resourceCulture);
            }
        }

        public static string Step5HarmonyTouchText
        {
            get
            {
                return ResourceManager.GetString("Step5HarmonyTouchText", _resourceCulture);
            }
        }

        public static string Step5OliveText
        {
            get
            {
                return ResourceManager.GetString("Step5OliveText", _resourceCulture);
            }
        }

        public static string Step5SpriteText
        {
            get
            {
                return ResourceManager.GetString("Step5SpriteText", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_WelcomeText_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_WelcomeText_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_EnhanceText_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_EnhanceText_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_IntroText_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_IntroText_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_MartiniRemoteRecognizedText_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_MartiniRemoteRecognizedText_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_StepsCountText_String
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_StepsCountText_String", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step1
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step1", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step1_FreeLevels
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step1_FreeLevels", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step2
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step2", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step2_FreeLevels
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step2_FreeLevels", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step3
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step3", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step3_FreeLevels
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step3_FreeLevels", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step4
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step4", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step4_FreeLevels
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step4_FreeLevels", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step4For350
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step4For350", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step5
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step5", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step5For350
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step5For350", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Manual
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Manual", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_UserManual
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_UserManual", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_ManualLink
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_ManualLink", _resourceCulture);
            }
        }

        public static string Tasks_Account_Login_SetupOverviewUserControl_Step2LearnMorePopupLinkText
        {
            get
            {
                return ResourceManager.GetString("Tasks_Account_Login_SetupOverviewUserControl_Step2LearnMorePopupLinkText", _resourceCulture);
            }
        }
    }
}
