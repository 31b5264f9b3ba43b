namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;

    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [DebuggerNonUserCode]
    public class Tasks_Activity_Setup_AddActivityZoneSelectorUserControl : ResourceObject {
        
        private static ResourceManager _resourceManager;
        
        private static object _publicSyncObject = null;
        
        private static CultureInfo _resourceCulture;
        
        public Tasks_Activity_Setup_AddActivityZoneSelectorUserControl() {
        }

        public static object publicSyncObject {
            get {
                if ((_publicSyncObject == null)) {
                    Interlocked.CompareExchange(ref _publicSyncObject, new object(), null);
                }
                return _publicSyncObject;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager {
            get {
                if ((_resourceManager == null)) {
                    Monitor.Enter(publicSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            Interlocked.Exchange(ref _resourceManager, new ResourceManager(typeof(Tasks_Activity_Setup_AddActivityZoneSelectorUserControl).Namespace + ".Tasks.Activity.Setup.AddActivityZoneSelectorUserControl", typeof(Tasks_Activity_Setup_AddActivityZoneSelectorUserControl).Assembly));
                        }
                    }
                    finally {
                        Monitor.Exit(publicSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        public static string ImagePath {
            get {
                return ResourceManager.GetString(ResourceNames.ImagePath, _resourceCulture);
            }
        }

        public static string InstructionText {
            get {
                return ResourceManager.GetString(ResourceNames.InstructionText, _resourceCulture);
            }
        }

        public static string MoreInfoHelpDocuemnt {
            get {
                return ResourceManager.GetString(ResourceNames.MoreInfoHelpDocuemnt, _resourceCulture);
            }
        }

        public static string MoreInfoHelpText {
            get {
                return ResourceManager.GetString(ResourceNames.MoreInfoHelpText, _resourceCulture);
            }
        }

        public static string MoreInfoTextPlural {
            get {
                return ResourceManager.GetString(ResourceNames.MoreInfoTextPlural, _resourceCulture);
            }
        }

        public static string MoreInfoTextSingular {
            get {
                return ResourceManager.GetString(ResourceNames.MoreInfoTextSingular, _resourceCulture);
            }
        }

        public static string NextButtonConditionTextForMissingAnyZone {
            get {
                return ResourceManager.GetString(ResourceNames.NextButtonConditionTextForMissingAnyZone, _resourceCulture);
            }
        }

        public static string NextButtonConditionTextForMissingControlVolume {
            get {
                return ResourceManager.GetString(ResourceNames.NextButtonConditionTextForMissingControlVolume, _resourceCulture);
            }
        }

        public static string NextButtonConditionTextForMissingPlayMedia {
            get {
                return ResourceManager.GetString(ResourceNames.NextButtonConditionTextForMissingPlayMedia, _resourceCulture);
            }
        }

        public static string NextButtonTipHelpDocument {
            get {
                return ResourceManager.GetString(ResourceNames.NextButtonTipHelpDocument, _resourceCulture);
            }
        }

        public static string NextButtonTipHelpText {
            get {
                return ResourceManager.GetString(ResourceNames.NextButtonTipHelpText, _resourceCulture);
            }
        }

        public static string NoteText {
            get {
                return ResourceManager.GetString(ResourceNames.NoteText, _resourceCulture);
            }
        }

        public static string OKText {
            get {
                return ResourceManager.GetString(ResourceNames.OKText, _resourceCulture);
            }
        }

        public static string QuickTipsHelpDocument {
            get {
                return ResourceManager.GetString(ResourceNames.QuickTipsHelpDocument, _resourceCulture);
            }
        }

        public static string QuickTipsText {
            get {
                return ResourceManager.GetString(ResourceNames.QuickTipsText, _resourceCulture);
            }
        }

        public static string Zones {
            get {
                return ResourceManager.GetString(ResourceNames.Zones, _resourceCulture);
            }
        }
        
        public static string SelectAllZones {
            get {
                return ResourceManager.GetString(ResourceNames.SelectAllZones, _resourceCulture);
            }
        }

        public override void ResourceUpdated() {
            this.RaisePropertyChanged(new string[] {
                        "ImagePath",
                        "InstructionText",
                        "MoreInfoHelpDocuemnt",
                        "MoreInfoHelpText",
                        "MoreInfoTextPlural",
                        "MoreInfoTextSingular",
                        "NextButtonConditionTextForMissingAnyZone",
                        "NextButtonConditionTextForMissingControlVolume",
                        "NextButtonConditionTextForMissingPlayMedia",
                        "NextButtonTipHelpDocument",
                        "NextButtonTipHelpText",
                        "NoteText",
                        "OKText",
                        "QuickTipsHelpDocument",
                        "QuickTipsText",
                        "Zones",
                        "SelectAllZones",
                        });
        }

        public static string ImagePathFormat(object arg0) {
            return string.Format(_resourceCulture, ImagePath, arg0);
        }

        public static string InstructionTextFormat(object arg0) {
            return string.Format(_resourceCulture, InstructionText, arg0);
        }

        public class ResourceNames {
            
            public const string ImagePath = "ImagePath";
            
            public const string InstructionText = "InstructionText";
            
            public const string MoreInfoHelpDocuemnt = "MoreInfoHelpDocuemnt";
            
            public const string MoreInfoHelpText = "MoreInfoHelpText";
            
            public const string MoreInfoTextPlural = "MoreInfoTextPlural";
            
            public const string MoreInfoTextSingular = "MoreInfoTextSingular";
            
            public const string NextButtonConditionTextForMissingAnyZone = "NextButtonConditionTextForMissingAnyZone";
            
            public const string NextButtonConditionTextForMissingControlVolume = "NextButtonConditionTextForMissingControlVolume";
            
            public const string NextButtonConditionTextForMissingPlayMedia = "NextButtonConditionTextForMissingPlayMedia";
            
            public const string NextButtonTipHelpDocument = "NextButtonTipHelpDocument";
            
            public const string NextButtonTipHelpText = "NextButtonTipHelpText";
            
            public const string NoteText = "NoteText";
            
            public const string OKText = "OKText";
            
            public const string QuickTipsHelpDocument = "QuickTipsHelpDocument";
            
            public const string QuickTipsText = "QuickTipsText";
            
            public const string Zones = "Zones";

            public const string SelectAllZones = "SelectAllZones";
        }
    }
}
