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
    public class Tasks_Account_Login_WelcomeView : ResourceObject
    {
        /// <summary>
        ///   A class to hold the possible resource names
        /// </summary>
        public class ResourceNames
        {
            /// <summary>
            ///   Looks up a localized string similar to Cancel
            /// </summary>
            public const string CancelButton = "CancelButton";

            /// <summary>
            ///   Looks up a localized string similar to CONTINUE
            /// </summary>
            public const string CancelConfirmationDoNotCancelButton = "CancelConfirmationDoNotCancelButton";

            /// <summary>
            ///   Looks up a localized string similar to CANCEL
            /// </summary>
            public const string CancelConfirmationProceedWithCancelButton = "CancelConfirmationProceedWithCancelButton";

            /// <summary>
            ///   Looks up a localized string similar to Click the CONTINUE button and set up your remote as a new Harmony hub.
            /// </summary>
            public const string CancelConfirmationSubTitle1 = "CancelConfirmationSubTitle1";

            /// <summary>
            ///   Looks up a localized string similar to Click the CANCEL button to exit.
            /// </summary>
            public const string CancelConfirmationSubTitle2 = "CancelConfirmationSubTitle2";

            /// <summary>
            ///   Looks up a localized string similar to Harmony cannot find your remote, you need to set it up as a Harmony hub.
            /// </summary>
            public const string CancelConfirmationTitle = "CancelConfirmationTitle";

            /// <summary>
            ///   Looks up a localized string similar to We are confused but good thing you have returned to us
            /// </summary>
            public const string CancelConfirmationTitleReturningUser = "CancelConfirmationTitleReturningUser";

            /// <summary>
            ///   Looks up a localized string similar to Login
            /// </summary>
            public const string HelpDocument = "HelpDocument";

            /// <summary>
            ///   Looks up a localized string similar to Help
            /// </summary>
            public const string HelpLabel = "HelpLabel";

            /// <summary>
            ///   Looks up a localized string similar to Next
            /// </summary>
            public const string NextButton = "NextButton";
            /// <summary>
            /// CancelButton2 has its own key, so its text is localized separately from CancelButton
            /// even though both read Cancel.
            /// </summary>
            public const string CancelButton2 = "CancelButton2";
            public const string HeaderText = "HeaderText";
        }

        /// <summary>
        /// Created once, on first use of ResourceManager, and shared by all instances.
        /// </summary>
        private static System.Resources.ResourceManager _resourceManager;

        /// <summary>
        /// Lock target used only while the manager is being created.
        /// </summary>
        private static Object _internalSyncObject;

        /// <summary>
        /// Null means lookups use the calling thread's CurrentUICulture.
        /// </summary>
        private static System.Globalization.CultureInfo _resourceCulture;

        /// <summary>
        ///   Default constructor
        /// </summary>
        public Tasks_Account_Login_WelcomeView()
        {
        }

        /// <summary>
        /// An internal synchronization object for this type.
        /// </summary>
        public static Object InternalSyncObject
        {
            get
            {
                if (_internalSyncObject == null)
                {
                    // Only the first thread to reach this line stores its object. The field is
                    // read back below, so all threads lock on that one object.
                    Interlocked.CompareExchange(ref _internalSyncObject, new Object(), null);
                }
                return _internalSyncObject;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Skips the lock once the manager exists.
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    lock (InternalSyncObject)
                    {
                        // Another thread may have finished creating the manager while this one
                        // waited for the lock.
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            // The base name must match the embedded resource's manifest name, and
                            // the two literals are joined into it. Moving the resx or renaming the
                            // namespace breaks every lookup below.
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources.Tasks.Account.Login.We" +
                                    "lcomeView", typeof(Tasks_Account_Login_WelcomeView).Assembly);
                            // The manager is published only after it is fully built.
                            Interlocked.Exchange(ref _resourceManager, temp);
                        }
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
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            // Shared across threads for this class. Assigning it alone does not notify bindings.
            set
            {
                _resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel
        /// </summary>
        public static string CancelButton
        {
            get
            {
                // Returns null when no resource matches the key for the culture or its fallbacks.
                return ResourceManager.GetString("CancelButton", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CONTINUE
        /// </summary>
        public static string CancelConfirmationDoNotCancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationDoNotCancelButton", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CANCEL
        /// </summary>
        public static string CancelConfirmationProceedWithCancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationProceedWithCancelButton", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Click the CONTINUE button and set up your remote as a new Harmony hub.
        /// </summary>
        public static string CancelConfirmationSubTitle1
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationSubTitle1", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Click the CANCEL button to exit.
        /// </summary>
        public static string CancelConfirmationSubTitle2
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationSubTitle2", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Harmony cannot find your remote, you need to set it up as a Harmony hub.
        /// </summary>
        public static string CancelConfirmationTitle
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationTitle", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to We are confused but good thing you have returned to us
        /// </summary>
        public static string CancelConfirmationTitleReturningUser
        {
            get
            {
                return ResourceManager.GetString("CancelConfirmationTitleReturningUser", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Login
        /// </summary>
        public static string HelpDocument
        {
            get
            {
                return ResourceManager.GetString("HelpDocument", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Help
        /// </summary>
        public static string HelpLabel
        {
            get
            {
                return ResourceManager.GetString("HelpLabel", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Next
        /// </summary>
        public static string NextButton
        {
            get
            {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel
        /// </summary>
        public static string CancelButton2
        {
            get
            {
                // The key string is the same as the property name, as with the other lookups.
                return ResourceManager.GetString("CancelButton2", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Let&apos;s get set up and making life easier.
        /// </summary>
        public static string HeaderText
        {
            get
            {
                return ResourceManager.GetString("HeaderText", _resourceCulture);
            }
        }

        /// <summary>
        /// Updates bound properties - do not call.
        /// </summary>
        public override void ResourceUpdated()
        {
            // Only the names listed here get change notifications, so bound text for any property
            // not listed keeps its old value after a resource update.
            RaisePropertyChanged("CancelButton", "CancelConfirmationDoNotCancelButton", "CancelConfirmationProceedWithCancelButton", "CancelConfirmationSubTitle1", "CancelConfirmationSubTitle2", "CancelConfirmationTitle", "CancelConfirmationTitleReturningUser", "HelpDocument", "HelpLabel", "NextButton", "HeaderText");
        }
    }
}
