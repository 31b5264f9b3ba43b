#pragma warning disable 1591
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Device_AddDevice_ConfirmPowerCommandsView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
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
                                    "evice.ConfirmPowerCommandsView", typeof(Tasks_Device_AddDevice_ConfirmPowerCommandsView).Assembly);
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
        ///   Looks up a localized string similar to ADD COMMAND.
        /// </summary>
        public static string AddCommandButtonText
        {
            get
            {
                return ResourceManager.GetString("AddCommandButtonText", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ADD DELAY.
        /// </summary>
        public static string AddDelayButtonText
        {
            get
            {
                return ResourceManager.GetString("AddDelayButtonText", _resourceCulture);
            }
        }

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
        ///   Looks up a localized string similar to Confirm operation.
        /// </summary>
        public static string HeaderText1
        {
            get
            {
                return ResourceManager.GetString("HeaderText1", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Support/ConfirmPowerCommands.htm.
        /// </summary>
        public static string HelpDocument
        {
            get
            {
                return ResourceManager.GetString("HelpDocument", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to help.
        /// </summary>
        public static string HelpLabel
        {
            get
            {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Learn More.
        /// </summary>
        public static string LearnMoreText
        {
            get
            {
                return ResourceManager.GetString("LearnMoreText", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Make a selection below to continue. Refer to the deviceâ€™s user manual for its power on and off control commands, if unsure.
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
        ///   Looks up a localized string similar to Power Off.
        /// </summary>
        public static string PowerOff
        {
            get
            {
                return ResourceManager.GetString("PowerOff", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Power off command.
        /// </summary>
        public static string PowerOffCommandTitle
        {
            get
            {
                return ResourceManager.GetString("PowerOffCommandTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Power On.
        /// </summary>
        public static string PowerOn
        {
            get
            {
                return ResourceManager.GetString("PowerOn", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Power On and Off Controllable.
        /// </summary>
        public static string PowerOnAndOff
        {
            get
            {
                return ResourceManager.GetString("PowerOnAndOff", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Power on command.
        /// </summary>
        public static string PowerOnCommandTitle
        {
            get
            {
                return ResourceManager.GetString("PowerOnCommandTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Power Settings.
        /// </summary>
        public static string PowerSettingsTitle
        {
            get
            {
                return ResourceManager.GetString("PowerSettingsTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Power toggle command.
        /// </summary>
        public static string PowerToggleCommandTitle
        {
            get
            {
                return ResourceManager.GetString("PowerToggleCommandTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please teach {0} commands for control.  You don&apos;t have to teach every command listed but should teach as many commands as possible. All commands taught will be used for control. 
        ///
        ///The buttons that are not available in the list need to be taught using the &quot;ADD COMMAND&quot; button. These commands will not be used to control devices.
        ///.
        /// </summary>
        public static string SecondaryTitlePlural
        {
            get
            {
                return ResourceManager.GetString("SecondaryTitlePlural", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please teach {0} commands for control.  You don&apos;t have to teach every command listed but should teach as many commands as possible. All commands taught will be used for control. 
        ///
        ///The buttons that are not available in the list need to be taught using the &quot;ADD COMMAND&quot; button. These commands will not be used to control devices.
        ///.
        /// </summary>
        public static string SecondaryTitleSingular
        {
            get
            {
                return ResourceManager.GetString("SecondaryTitleSingular", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please note: The device will not turn on, off or toggle its power if no Power ON, OFF or TOGGLE commands were selected. You will have to use other device buttons to accomplish those command actions from the Activity control - or you will need to consult your device user manual and configure these buttons using the &quot;ADD COMMAND&quot; button. To select either a Power ON or Power OFF command, please select &quot;Pow [rest of message is truncated]&quot;;.
        /// </summary>
        public static string SelectPowerOffCommandToProceedNote
        {
            get
            {
                return ResourceManager.GetString("SelectPowerOffCommandToProceedNote", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please note: The device will not turn on, off or toggle its power if no Power ON, OFF or TOGGLE commands were selected. You will have to use other device buttons to accomplish those command actions from the Activity control - or you will need to consult your device user manual and configure these buttons using the &quot;ADD COMMAND&quot; button. To select either a Power ON or Power OFF command, please select &quot;Pow [rest of message is truncated]&quot;;.
        /// </summary>
        public static string SelectPowerOnCommandToProceedNote
        {
            get
            {
                return ResourceManager.GetString("SelectPowerOnCommandToProceedNote", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select, Proceed.
        /// </summary>
        public static string SelectProceed
        {
            get
            {
                return ResourceManager.GetString("SelectProceed", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Go to this site for help and information.
        ///
        ///{0}.
        /// </summary>
        public static string SubtitlePlural
        {
            get
            {
                return ResourceManager.GetString("SubtitlePlural", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Go to this site for help and information.
        ///
        ///{0}.
        /// </summary>
        public static string SubtitleSingular
        {
            get
            {
                return ResourceManager.GetString("SubtitleSingular", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TEACH COMMAND.
        /// </summary>
        public static string TeachCommandButtonText
        {
            get
            {
                return ResourceManager.GetString("TeachCommandButtonText", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tip.
        /// </summary>
        public static string Tip
        {
            get
            {
                return ResourceManager.GetString("Tip", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Call back method when culture changes
        /// </summary>
        public override void ResourceUpdated()
        {
            this.RaisePropertyChanged(new String[] { "AddCommandButtonText", "AddDelayButtonText", "BackButton", "CancelButton", "CancelConfirmationDoNotCancelButton", "CancelConfirmationProceedWithCancelButton", "CancelConfirmationSubTitle1", "CancelConfirmationSubTitle2", "CancelConfirmationTitle", "HeaderText1", "HelpDocument", "HelpLabel", "LearnMoreText", "MakeSelection", "NextButton", "PowerOff", "PowerOffCommandTitle", "PowerOn", "PowerOnAndOff", "PowerOnCommandTitle", "PowerSettingsTitle", "PowerToggleCommandTitle", "SecondaryTitlePlural", "SecondaryTitleSingular", "SelectPowerOffCommandToProceedNote", "SelectPowerOnCommandToProceedNote", "SelectProceed", "SubtitlePlural", "SubtitleSingular", "TeachCommandButtonText", "Tip" });
        }


        /// <summary>
        ///   Formats the SecondaryTitlePlural string with the given argument.
        /// </summary>
        public static string SecondaryTitlePluralFormat(object arg0)
        {
            return string.Format(Tasks_Device_AddDevice_ConfirmPowerCommandsView._resourceCulture,SecondaryTitlePlural, arg0);
        }

        /// <summary>
        ///   Formats the SecondaryTitleSingular string with the given argument.
        /// </summary>
        public static string SecondaryTitleSingularFormat(object arg0)
        {
            return string.Format(Tasks_Device_AddDevice_ConfirmPowerCommandsView._resourceCulture,SecondaryTitleSingular, arg0);
        }

        /// <summary>
        ///   This class defines constants to avoids usage of string literals in code
        /// </summary>
        public class ResourceNames
        {
            public const string AddCommandButtonText = "AddCommandButtonText";
            public const string AddDelayButtonText = "AddDelayButtonText";
            public const string BackButton = "BackButton";
            public const string CancelButton = "CancelButton";
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
            public const string HeaderText1 = "HeaderText1";
            public const string HelpDocument = "HelpDocument";
            public const string HelpLabel = "HelpLabel";
            public const string LearnMoreText = "LearnMoreText";
            public const string MakeSelection = "MakeSelection";
            public const string NextButton = "NextButton";
            public const string PowerOff = "PowerOff";
            public const string PowerOffCommandTitle = "PowerOffCommandTitle";
            public const string PowerOn = "PowerOn";
            public const string PowerOnAndOff = "PowerOnAndOff";
            public const string PowerOnCommandTitle = "PowerOnCommandTitle";
            public const string PowerSettingsTitle = "PowerSettingsTitle";
            public const string PowerToggleCommandTitle = "PowerToggleCommandTitle";
            public const string SecondaryTitlePlural = "SecondaryTitlePlural";
            public const string SecondaryTitleSingular = "SecondaryTitleSingular";
            public const string SelectPowerOffCommandToProceedNote = "SelectPowerOffCommandToProceedNote";
            public const string SelectPowerOnCommandToProceedNote = "SelectPowerOnCommandToProceedNote";
            public const string SelectProceed = "SelectProceed";
            public const string SubtitlePlural = "SubtitlePlural";
            public const string SubtitleSingular = "SubtitleSingular";
            public const string TeachCommandButtonText = "TeachCommandButtonText";
            public const string Tip = "Tip";
        }
    }
}
#pragma warning restore 1591
