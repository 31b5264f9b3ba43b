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
    public class Tasks_Account_Login_QuestionAndPasswordView : ResourceObject
    {
        /// <summary>
        ///   A class to hold the possible resource names
        /// </summary>
        public class ResourceNames
        {
            /// <summary>
            ///   Looks up a localized string similar to Cancel
            /// </summary>
            public const string CancelButtonLabel = "CancelButtonLabel";

            /// <summary>
            ///   Looks up a localized string similar to QuestionAndPassword
            /// </summary>
            public const string HelpDocument = "HelpDocument";

            /// <summary>
            ///   Looks up a localized string similar to Help
            /// </summary>
            public const string HelpLabel = "HelpLabel";

            /// <summary>
            ///   Looks up a localized string similar to You must answer the Secret Question
            /// </summary>
            public const string MustEnterSecurityAnswer = "MustEnterSecurityAnswer";

            /// <summary>
            ///   Looks up a localized string similar to Update Info
            /// </summary>
            public const string NextButtonLabel = "NextButtonLabel";

            /// <summary>
            ///   Looks up a localized string similar to Please enter password
            /// </summary>
            public const string PasswordEmpty = "PasswordEmpty";

            /// <summary>
            ///   Looks up a localized string similar to New Password
            /// </summary>
            public const string passwordField1Label = "passwordField1Label";

            /// <summary>
            ///   Looks up a localized string similar to Retype New Password
            /// </summary>
            public const string passwordField2Label = "passwordField2Label";

            /// <summary>
            ///   Looks up a localized string similar to Password too short. Must be between 8-30 characters.
            /// </summary>
            public const string PasswordLengthException = "PasswordLengthException";

            /// <summary>
            ///   Looks up a localized string similar to Passwords do not match.
            /// </summary>
            public const string PasswordRetypeMisMatchException = "PasswordRetypeMisMatchException";

            /// <summary>
            ///   Looks up a localized string similar to Password too short. Must be between 8-30 characters.
            /// </summary>
            public const string ReTypePasswordLengthException = "ReTypePasswordLengthException";

            /// <summary>
            ///   Looks up a localized string similar to Secret Question
            /// </summary>
            public const string SecondaryTitle1 = "SecondaryTitle1";

            /// <summary>
            ///   Looks up a localized string similar to Enter New Password
            /// </summary>
            public const string Title = "Title";

            /// <summary>
            ///   Looks up a localized string similar to Unable to update
            /// </summary>
            public const string UpdateFailed = "UpdateFailed";

            /// <summary>
            ///   Looks up a localized string similar to OK
            /// </summary>
            public const string UpdateFailedConfirmationButton = "UpdateFailedConfirmationButton";

        }

        /// <summary>
        /// Shared by every instance. It stays null until the ResourceManager getter first runs, and
        /// is never replaced after that.
        /// </summary>
        private static System.Resources.ResourceManager _resourceManager;

        /// <summary>
        /// Lock target for building the resource manager. InternalSyncObject creates it on demand.
        /// </summary>
        private static Object _internalSyncObject;

        /// <summary>
        /// When this is null, each lookup uses the calling thread's CurrentUICulture.
        /// </summary>
        private static System.Globalization.CultureInfo _resourceCulture;

        /// <summary>
        ///   Default constructor
        /// </summary>
        public Tasks_Account_Login_QuestionAndPasswordView()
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
                    // A new object is stored only if the field is still null, so threads racing
                    // here all end up locking the same instance. A losing thread's object is
                    // dropped.
                    Interlocked.CompareExchange(ref _internalSyncObject, new Object(), null);
                }
                // The field is read back here rather than the local new object, so every caller
                // gets the object that won.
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
                // Once the manager exists, this path returns it without taking the lock.
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    lock (InternalSyncObject)
                    {
                        // Checked again under the lock because another thread may have built the
                        // manager while this one waited. Without this check two managers would be
                        // created.
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            // The base name must equal the embedded resource's manifest name,
                            // which is the namespace plus the resource path. Renaming the
                            // namespace or moving the resx file makes lookups throw
                            // MissingManifestResourceException. The two literals join into one
                            // name.
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources.Tasks.Account.Login.Qu" +
                                    "estionAndPasswordView", typeof(Tasks_Account_Login_QuestionAndPasswordView).Assembly);
                            // The manager is fully built in a local before it is published, so
                            // readers outside the lock never see a half-built instance.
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
            // This applies to every lookup through this class on all threads, not just the
            // caller's. Setting it raises no property change by itself.
            set
            {
                _resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel
        /// </summary>
        public static string CancelButtonLabel
        {
            get
            {
                // Returns null when the key exists in neither the chosen culture nor the neutral
                // resources. The key literal must match both the property name and its
                // ResourceNames constant.
                return ResourceManager.GetString("CancelButtonLabel", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to QuestionAndPassword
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
        ///   Looks up a localized string similar to You must answer the Secret Question
        /// </summary>
        public static string MustEnterSecurityAnswer
        {
            get
            {
                return ResourceManager.GetString("MustEnterSecurityAnswer", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update Info
        /// </summary>
        public static string NextButtonLabel
        {
            get
            {
                return ResourceManager.GetString("NextButtonLabel", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please enter password
        /// </summary>
        public static string PasswordEmpty
        {
            get
            {
                return ResourceManager.GetString("PasswordEmpty", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New Password
        /// </summary>
        public static string passwordField1Label
        {
            get
            {
                return ResourceManager.GetString("passwordField1Label", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Retype New Password
        /// </summary>
        public static string passwordField2Label
        {
            get
            {
                return ResourceManager.GetString("passwordField2Label", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password too short. Must be between 8-30 characters.
        /// </summary>
        public static string PasswordLengthException
        {
            get
            {
                return ResourceManager.GetString("PasswordLengthException", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Passwords do not match.
        /// </summary>
        public static string PasswordRetypeMisMatchException
        {
            get
            {
                return ResourceManager.GetString("PasswordRetypeMisMatchException", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password too short. Must be between 8-30 characters.
        /// </summary>
        public static string ReTypePasswordLengthException
        {
            get
            {
                return ResourceManager.GetString("ReTypePasswordLengthException", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Secret Question
        /// </summary>
        public static string SecondaryTitle1
        {
            get
            {
                return ResourceManager.GetString("SecondaryTitle1", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter New Password
        /// </summary>
        public static string Title
        {
            get
            {
                return ResourceManager.GetString("Title", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to update
        /// </summary>
        public static string UpdateFailed
        {
            get
            {
                return ResourceManager.GetString("UpdateFailed", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK
        /// </summary>
        public static string UpdateFailedConfirmationButton
        {
            get
            {
                return ResourceManager.GetString("UpdateFailedConfirmationButton", _resourceCulture);
            }
        }

        /// <summary>
        /// Updates bound properties - do not call.
        /// </summary>
        public override void ResourceUpdated()
        {
            // These names must match the property names exactly, case included, as with
            // passwordField1Label. A property missing from this list does not refresh its
            // bindings. The "" + "Title" pieces join to plain "Title".
            RaisePropertyChanged("CancelButtonLabel", "HelpDocument", "HelpLabel", "MustEnterSecurityAnswer", "NextButtonLabel", "PasswordEmpty", "passwordField1Label", "passwordField2Label", "PasswordLengthException", "PasswordRetypeMisMatchException", "ReTypePasswordLengthException", "SecondaryTitle1", "" +
                    "Title", "UpdateFailed", "UpdateFailedConfirmationButton");
        }
    }
}
