namespace Calbelia.Harmony.Web.MartiniWeb.Core.Resources {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppErrorDialogMessages {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal AppErrorDialogMessages() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Core.Resources.AppErrorDialogMessages", typeof(AppErrorDialogMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AboutText {
            get {
                return ResourceManager.GetString("AboutText", resourceCulture);
            }
        }

        public static string AboutTitle {
            get {
                return ResourceManager.GetString("AboutTitle", resourceCulture);
            }
        }

        public static string ClearCacheText {
            get {
                return ResourceManager.GetString("ClearCacheText", resourceCulture);
            }
        }

        public static string ClearCacheWarningText {
            get {
                return ResourceManager.GetString("ClearCacheWarningText", resourceCulture);
            }
        }

        public static string CopyrightText {
            get {
                return ResourceManager.GetString("CopyrightText", resourceCulture);
            }
        }

        public static string MacReqText1 {
            get {
                return ResourceManager.GetString("MacReqText1", resourceCulture);
            }
        }

        public static string OkText {
            get {
                return ResourceManager.GetString("OkText", resourceCulture);
            }
        }

        public static string SysReqText {
            get {
                return ResourceManager.GetString("SysReqText", resourceCulture);
            }
        }

        public static string WinReqText1 {
            get {
                return ResourceManager.GetString("WinReqText1", resourceCulture);
            }
        }
    }
}
