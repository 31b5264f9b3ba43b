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
    public class Tasks_Account_Login_LoginView : ResourceObject
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Tasks_Account_Login_LoginView()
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
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Resources.Tasks.Account.Login.LoginView", typeof(Tasks_Account_Login_LoginView).Assembly);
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

        public static string ALAccountLocked
        {
            get
            {
                return ResourceManager.GetString("ALAccountLocked", _resourceCulture);
            }
        }

        public static string ALIncorrectLogin
        {
            get
            {
                return ResourceManager.GetString("ALIncorrectLogin", _resourceCulture);
            }
        }

        public static string ConfirmPasswordLabelText
        {
            get
            {
                return ResourceManager.GetString("ConfirmPasswordLabelText", _resourceCulture);
            }
        }

        public static string ConnectionSocialText
        {
            get
            {
                return ResourceManager.GetString("ConnectionSocialText", _resourceCulture);
            }
        }

        public static string DifferentRemoteLink
        {
            get
            {
                return ResourceManager.GetString("DifferentRemoteLink", _resourceCulture);
            }
        }

        public static string EmailIdTBText
        {
            get
            {
                return ResourceManager.GetString("EmailIdTBText", _resourceCulture);
            }
        }

        public static string FirstNameLabelText
        {
            get
            {
                return ResourceManager.GetString("FirstNameLabelText", _resourceCulture);
            }
        }

        public static string FirstNameTBText
        {
            get
            {
                return ResourceManager.GetString("FirstNameTBText", _resourceCulture);
            }
        }

        public static string InvalidEmail
        {
            get
            {
                return ResourceManager.GetString("InvalidEmail", _resourceCulture);
            }
        }

        public static string LastNameLabelText
        {
            get
            {
                return ResourceManager.GetString("LastNameLabelText", _resourceCulture);
            }
        }

        public static string LastNameTBText
        {
            get
            {
                return ResourceManager.GetString("LastNameTBText", _resourceCulture);
            }
        }

        public static string LoginErrorInfo_AccessDenied
        {
            get
            {
                return ResourceManager.GetString("LoginErrorInfo_AccessDenied", _resourceCulture);
            }
        }

        public static string LoginErrorInfo_Title
        {
            get
            {
                return ResourceManager.GetString("LoginErrorInfo_Title", _resourceCulture);
            }
        }

        public static string LoginErrorInfo_phonenumber2
        {
            get
            {
                return ResourceManager.GetString("LoginErrorInfo_phonenumber2", _resourceCulture);
            }
        }

        public static string LoginResetPwdInfo_Info1
        {
            get
            {
                return ResourceManager.GetString("LoginResetPwdInfo_Info1", _resourceCulture);
            }
        }

        public static string PasswordLabelText
        {
            get
            {
                return ResourceManager.GetString("PasswordLabelText", _resourceCulture);
            }
        }

        public static string PasswordLengthError
        {
            get
            {
                return ResourceManager.GetString("PasswordLengthError", _resourceCulture);
            }
        }

        public static string PasswordMatchError
        {
            get
            {
                return ResourceManager.GetString("PasswordMatchError", _resourceCulture);
            }
        }

        public static string PrivacyUrl
        {
            get
            {
                return ResourceManager.GetString("PrivacyUrl", _resourceCulture);
            }
        }

        public static string PrivatePolicyText
        {
            get
            {
                return ResourceManager.GetString("PrivatePolicyText", _resourceCulture);
            }
        }

        public static string ProductInfoText
        {
            get
            {
                return ResourceManager.GetString("ProductInfoText", _resourceCulture);
            }
        }

        public static string Required
        {
            get
            {
                return ResourceManager.GetString("Required", _resourceCulture);
            }
        }

        public static string SLATermsCheck
        {
            get
            {
                return ResourceManager.GetString("SLATermsCheck", _resourceCulture);
            }
        }

        public static string TermsOfUseText
        {
            get
            {
                return ResourceManager.GetString("TermsOfUseText", _resourceCulture);
            }
        }

        public static string TermsUrl
        {
            get
            {
                return ResourceManager.GetString("TermsUrl", _resourceCulture);
            }
        }

        public static string emailexist
        {
            get
            {
                return ResourceManager.GetString("emailexist", _resourceCulture);
            }
        }

        public static string serverError
        {
            get
            {
                return ResourceManager.GetString("serverError", _resourceCulture);
            }
        }
    }
}
