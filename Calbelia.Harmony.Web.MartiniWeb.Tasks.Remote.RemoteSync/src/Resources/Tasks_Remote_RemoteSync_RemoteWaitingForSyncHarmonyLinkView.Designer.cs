namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources {
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Tasks_Remote_RemoteSync_RemoteWaitingForSyncHarmonyLinkView : ResourceObject {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Tasks_Remote_RemoteSync_RemoteWaitingForSyncHarmonyLinkView() {
        }
        
        /// <summary>
        ///   Gets the synchronization object. 
        /// </summary>
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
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
                if ((_resourceManager == null)) {
                    System.Threading.Monitor.Enter(Tasks_Remote_RemoteSync_RemoteWaitingForSyncHarmonyLinkView.InternalSyncObject);
                    try {
                        if ((_resourceManager == null)) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources.Tasks.Remote.RemoteSync.RemoteWaitingForSyncHarmonyLinkView", typeof(Tasks_Remote_RemoteSync_RemoteWaitingForSyncHarmonyLinkView).Assembly));
                        }
                    }
                    finally {
                        System.Threading.Monitor.Exit(Tasks_Remote_RemoteSync_RemoteWaitingForSyncHarmonyLinkView.InternalSyncObject);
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

        public static string AfterSyncHeader {
            get {
                return ResourceManager.GetString("AfterSyncHeader", _resourceCulture);
            }
        }

        public static string BackButton {
            get {
                return ResourceManager.GetString("BackButton", _resourceCulture);
            }
        }

        public static string CancelConfirmationDoNotCancelButton {
            get {
                return ResourceManager.GetString("CancelConfirmationDoNotCancelButton", _resourceCulture);
            }
        }

        public static string CancelConfirmationProceedWithCancelButton {
            get {
                return ResourceManager.GetString("CancelConfirmationProceedWithCancelButton", _resourceCulture);
            }
        }

        public static string CancelConfirmationSubTitle1 {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle1", _resourceCulture);
            }
        }

        public static string CancelConfirmationSubTitle2 {
            get {
                return ResourceManager.GetString("CancelConfirmationSubTitle2", _resourceCulture);
            }
        }

        public static string CancelConfirmationTitle {
            get {
                return ResourceManager.GetString("CancelConfirmationTitle", _resourceCulture);
            }
        }

        public static string ComboBoxAndroidValue {
            get {
                return ResourceManager.GetString("ComboBoxAndroidValue", _resourceCulture);
            }
        }

        public static string ComboBoxIPadValue {
            get {
                return ResourceManager.GetString("ComboBoxIPadValue", _resourceCulture);
            }
        }

        public static string ComboBoxIPhoneValue {
            get {
                return ResourceManager.GetString("ComboBoxIPhoneValue", _resourceCulture);
            }
        }

        public static string ComboBoxText {
            get {
                return ResourceManager.GetString("ComboBoxText", _resourceCulture);
            }
        }

        public static string ComboBoxTextPimento {
            get {
                return ResourceManager.GetString("ComboBoxTextPimento", _resourceCulture);
            }
        }

        public static string DownloadLinkAndroid {
            get {
                return ResourceManager.GetString("DownloadLinkAndroid", _resourceCulture);
            }
        }

        public static string DownloadLinkiPhone {
            get {
                return ResourceManager.GetString("DownloadLinkiPhone", _resourceCulture);
            }
        }

        public static string FinishButton {
            get {
                return ResourceManager.GetString("FinishButton", _resourceCulture);
            }
        }

        public static string Header {
            get {
                return ResourceManager.GetString("Header", _resourceCulture);
            }
        }

        public static string HeaderPimento {
            get {
                return ResourceManager.GetString("HeaderPimento", _resourceCulture);
            }
        }

        public static string HelpId {
            get {
                return ResourceManager.GetString("HelpId", _resourceCulture);
            }
        }

        public static string HelpLabel {
            get {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }

        public static string Instruction1Android {
            get {
                return ResourceManager.GetString("Instruction1Android", _resourceCulture);
            }
        }

        public static string Instruction1AndroidAndiPhone {
            get {
                return ResourceManager.GetString("Instruction1AndroidAndiPhone", _resourceCulture);
            }
        }

        public static string Instruction1iPhone {
            get {
                return ResourceManager.GetString("Instruction1iPhone", _resourceCulture);
            }
        }

        public static string Instruction1Pimento {
            get {
                return ResourceManager.GetString("Instruction1Pimento", _resourceCulture);
            }
        }

        public static string Instruction1SubPimento {
            get {
                return ResourceManager.GetString("Instruction1SubPimento", _resourceCulture);
            }
        }

        public static string Instruction2Pimento {
            get {
                return ResourceManager.GetString("Instruction2Pimento", _resourceCulture);
            }
        }

        public static string Item2 {
            get {
                return ResourceManager.GetString("Item2", _resourceCulture);
            }
        }

        public static string Item3 {
            get {
                return ResourceManager.GetString("Item3", _resourceCulture);
            }
        }

        public static string LinkTextAndroid {
            get {
                return ResourceManager.GetString("LinkTextAndroid", _resourceCulture);
            }
        }

        public static string LinkTextiPhone {
            get {
                return ResourceManager.GetString("LinkTextiPhone", _resourceCulture);
            }
        }

        public static string MainHeaderPimento {
            get {
                return ResourceManager.GetString("MainHeaderPimento", _resourceCulture);
            }
        }

        public static string NextButton {
            get {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }

        public static string OkButton {
            get {
                return ResourceManager.GetString("OkButton", _resourceCulture);
            }
        }

        public static string OkButtonText {
            get {
                return ResourceManager.GetString("OkButtonText", _resourceCulture);
            }
        }

        public static string Retry {
            get {
                return ResourceManager.GetString("Retry", _resourceCulture);
            }
        }

        public static string SendButtonText {
            get {
                return ResourceManager.GetString("SendButtonText", _resourceCulture);
            }
        }

        public static string SignOutButton {
            get {
                return ResourceManager.GetString("SignOutButton", _resourceCulture);
            }
        }

        public static string StatusTipForLunchHarmonApp {
            get {
                return ResourceManager.GetString("StatusTipForLunchHarmonApp", _resourceCulture);
            }
        }

        public static string StepNumber {
            get {
                return ResourceManager.GetString("StepNumber", _resourceCulture);
            }
        }

        public static string SyncErrorDescription {
            get {
                return ResourceManager.GetString("SyncErrorDescription", _resourceCulture);
            }
        }

        public static string SyncFailed {
            get {
                return ResourceManager.GetString("SyncFailed", _resourceCulture);
            }
        }

        public static string VideoRelatedFirstLineAndroid {
            get {
                return ResourceManager.GetString("VideoRelatedFirstLineAndroid", _resourceCulture);
            }
        }

        public static string VideoRelatedFirstLineiPad {
            get {
                return ResourceManager.GetString("VideoRelatedFirstLineiPad", _resourceCulture);
            }
        }

        public static string VideoRelatedFirstLineiPhone {
            get {
                return ResourceManager.GetString("VideoRelatedFirstLineiPhone", _resourceCulture);
            }
        }

        public static string VideoRelatedSecondLine {
            get {
                return ResourceManager.GetString("VideoRelatedSecondLine", _resourceCulture);
            }
        }

        public static string VideoRelatedThirdLineAndroid {
            get {
                return ResourceManager.GetString("VideoRelatedThirdLineAndroid", _resourceCulture);
            }
        }

        public static string VideoRelatedThirdLineIPad {
            get {
                return ResourceManager.GetString("VideoRelatedThirdLineIPad", _resourceCulture);
            }
        }

        public static string VideoRelatedThirdLineIPhone {
            get {
                return ResourceManager.GetString("VideoRelatedThirdLineIPhone", _resourceCulture);
            }
        }

        public static string VideoTitle {
            get {
                return ResourceManager.GetString("VideoTitle", _resourceCulture);
            }
        }

        public static string VideoUrl {
            get {
                return ResourceManager.GetString("VideoUrl", _resourceCulture);
            }
        }

        public static string VideoUrlAndroidSubfolder {
            get {
                return ResourceManager.GetString("VideoUrlAndroidSubfolder", _resourceCulture);
            }
        }

        public static string VideoUrlForAndroid {
            get {
                return ResourceManager.GetString("VideoUrlForAndroid", _resourceCulture);
            }
        }

        public static string VideoUrlForIPad {
            get {
                return ResourceManager.GetString("VideoUrlForIPad", _resourceCulture);
            }
        }

        public static string VideoUrlForIPhone {
            get {
                return ResourceManager.GetString("VideoUrlForIPhone", _resourceCulture);
            }
        }

        public static string VideoUrliOsSubfolder {
            get {
                return ResourceManager.GetString("VideoUrliOsSubfolder", _resourceCulture);
            }
        }

        public static string VideoUrliPadSubfolder {
            get {
                return ResourceManager.GetString("VideoUrliPadSubfolder", _resourceCulture);
            }
        }

        public static string VideoWatch {
            get {
                return ResourceManager.GetString("VideoWatch", _resourceCulture);
            }
        }

        public override void ResourceUpdated() {
            this.RaisePropertyChanged(new[] {
                    ResourceNames.AfterSyncHeader,
                    ResourceNames.BackButton,
                    ResourceNames.CancelConfirmationDoNotCancelButton,
                    ResourceNames.CancelConfirmationProceedWithCancelButton,
                    ResourceNames.CancelConfirmationSubTitle1,
                    ResourceNames.CancelConfirmationSubTitle2,
                    ResourceNames.CancelConfirmationTitle,
                    ResourceNames.ComboBoxAndroidValue,
                    ResourceNames.ComboBoxIPadValue,
                    ResourceNames.ComboBoxIPhoneValue,
                    ResourceNames.ComboBoxText,
                    ResourceNames.ComboBoxTextPimento,
                    ResourceNames.DownloadLinkAndroid,
                    ResourceNames.DownloadLinkiPhone,
                    ResourceNames.FinishButton,
                    ResourceNames.Header,
                    ResourceNames.HeaderPimento,
                    ResourceNames.HelpId,
                    ResourceNames.HelpLabel,
                    ResourceNames.Instruction1Android,
                    ResourceNames.Instruction1AndroidAndiPhone,
                    ResourceNames.Instruction1iPhone,
                    ResourceNames.Instruction1Pimento,
                    ResourceNames.Instruction1SubPimento,
                    ResourceNames.Instruction2Pimento,
                    ResourceNames.Item2,
                    ResourceNames.Item3,
                    ResourceNames.LinkTextAndroid,
                    ResourceNames.LinkTextiPhone,
                    ResourceNames.MainHeaderPimento,
                    ResourceNames.NextButton,
                    ResourceNames.OkButton,
                    ResourceNames.OkButtonText,
                    ResourceNames.Retry,
                    ResourceNames.SendButtonText,
                    ResourceNames.SignOutButton,
                    ResourceNames.StatusTipForLunchHarmonApp,
                    ResourceNames.StepNumber,
                    ResourceNames.SyncErrorDescription,
                    ResourceNames.SyncFailed,
                    ResourceNames.VideoRelatedFirstLineAndroid,
                    ResourceNames.VideoRelatedFirstLineiPad,
                    ResourceNames.VideoRelatedFirstLineiPhone,
                    ResourceNames.VideoRelatedSecondLine,
                    ResourceNames.VideoRelatedThirdLineAndroid,
                    ResourceNames.VideoRelatedThirdLineIPad,
                    ResourceNames.VideoRelatedThirdLineIPhone,
                    ResourceNames.VideoTitle,
                    ResourceNames.VideoUrl,
                    ResourceNames.VideoUrlAndroidSubfolder,
                    ResourceNames.VideoUrlForAndroid,
                    ResourceNames.VideoUrlForIPad,
                    ResourceNames.VideoUrlForIPhone,
                    ResourceNames.VideoUrliOsSubfolder,
                    ResourceNames.VideoUrliPadSubfolder,
                    ResourceNames.VideoWatch});
        }

        public static string Instruction1PimentoFormat(object arg0) {
            return String.Format(Culture, Tasks_Remote_RemoteSync_RemoteWaitingForSyncHarmonyLinkView.Instruction1Pimento, arg0);
        }

        public static string VideoUrlFormat(object arg0, object arg1) {
            return String.Format(Culture, Tasks_Remote_RemoteSync_RemoteWaitingForSyncHarmonyLinkView.VideoUrl, arg0, arg1);
        }

        public static string VideoUrlForAndroidFormat(object arg0, object arg1) {
            return String.Format(Culture, Tasks_Remote_RemoteSync_RemoteWaitingForSyncHarmonyLinkView.VideoUrlForAndroid, arg0, arg1);
        }

        public static string VideoUrlForIPadFormat(object arg0, object arg1) {
            return String.Format(Culture, Tasks_Remote_RemoteSync_RemoteWaitingForSyncHarmonyLinkView.VideoUrlForIPad, arg0, arg1);
        }

        public static string VideoUrlForIPhoneFormat(object arg0, object arg1) {
            return String.Format(Culture, Tasks_Remote_RemoteSync_RemoteWaitingForSyncHarmonyLinkView.VideoUrlForIPhone, arg0, arg1);
        }

        public class ResourceNames {
        
            public const string AfterSyncHeader = "AfterSyncHeader";
        
            public const string BackButton = "BackButton";
        
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";
        
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";
        
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";
        
            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";
        
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";
        
            public const string ComboBoxAndroidValue = "ComboBoxAndroidValue";
        
            public const string ComboBoxIPadValue = "ComboBoxIPadValue";
        
            public const string ComboBoxIPhoneValue = "ComboBoxIPhoneValue";
        
            public const string ComboBoxText = "ComboBoxText";
        
            public const string ComboBoxTextPimento = "ComboBoxTextPimento";
        
            public const string DownloadLinkAndroid = "DownloadLinkAndroid";
        
            public const string DownloadLinkiPhone = "DownloadLinkiPhone";
        
            public const string FinishButton = "FinishButton";
        
            public const string Header = "Header";
        
            public const string HeaderPimento = "HeaderPimento";
        
            public const string HelpId = "HelpId";
        
            public const string HelpLabel = "HelpLabel";
        
            public const string Instruction1Android = "Instruction1Android";
        
            public const string Instruction1AndroidAndiPhone = "Instruction1AndroidAndiPhone";
        
            public const string Instruction1iPhone = "Instruction1iPhone";
        
            public const string Instruction1Pimento = "Instruction1Pimento";
        
            public const string Instruction1SubPimento = "Instruction1SubPimento";
        
            public const string Instruction2Pimento = "Instruction2Pimento";
        
            public const string Item2 = "Item2";
        
            public const string Item3 = "Item3";
        
            public const string LinkTextAndroid = "LinkTextAndroid";
        
            public const string LinkTextiPhone = "LinkTextiPhone";
        
            public const string MainHeaderPimento = "MainHeaderPimento";
        
            public const string NextButton = "NextButton";
        
            public const string OkButton = "OkButton";
        
            public const string OkButtonText = "OkButtonText";
        
            public const string Retry = "Retry";
        
            public const string SendButtonText = "SendButtonText";
        
            public const string SignOutButton = "SignOutButton";
        
            public const string StatusTipForLunchHarmonApp = "StatusTipForLunchHarmonApp";
        
            public const string StepNumber = "StepNumber";
        
            public const string SyncErrorDescription = "SyncErrorDescription";
        
            public const string SyncFailed = "SyncFailed";
        
            public const string VideoRelatedFirstLineAndroid = "VideoRelatedFirstLineAndroid";
        
            public const string VideoRelatedFirstLineiPad = "VideoRelatedFirstLineiPad";
        
            public const string VideoRelatedFirstLineiPhone = "VideoRelatedFirstLineiPhone";
        
            public const string VideoRelatedSecondLine = "VideoRelatedSecondLine";
        
            public const string VideoRelatedThirdLineAndroid = "VideoRelatedThirdLineAndroid";
        
            public const string VideoRelatedThirdLineIPad = "VideoRelatedThirdLineIPad";
        
            public const string VideoRelatedThirdLineIPhone = "VideoRelatedThirdLineIPhone";
        
            public const string VideoTitle = "VideoTitle";
        
            public const string VideoUrl = "VideoUrl";
        
            public const string VideoUrlAndroidSubfolder = "VideoUrlAndroidSubfolder";
        
            public const string VideoUrlForAndroid = "VideoUrlForAndroid";
        
            public const string VideoUrlForIPad = "VideoUrlForIPad";
        
            public const string VideoUrlForIPhone = "VideoUrlForIPhone";
        
            public const string VideoUrliOsSubfolder = "VideoUrliOsSubfolder";
        
            public const string VideoUrliPadSubfolder = "VideoUrliPadSubfolder";
        
            public const string VideoWatch = "VideoWatch";
        }
    }
}
